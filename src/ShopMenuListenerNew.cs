/*
 * Routes shop button clicks by the button's name: selling, buying, equipping and browsing vehicle
 * colours and machine types go to the ShopMenuStatus on the UI root, and the coins button opens
 * BANKMENU. Unlike the other menu listeners, it does not check the current game state first.
 */
using UnityEngine;
using PublicENUMS;

public class ShopMenuListenerNew : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	void OnClick ()
	{
		if (gameObject.name.Equals ("btnSell")) {
			transform.root.GetComponent<ShopMenuStatus> ().InitSellCurrentVehicle ();
		} else if (gameObject.name.Equals ("btnBuy")) {
			transform.root.GetComponent<ShopMenuStatus> ().InitBuyCurrentVehicle ();
		} else if (gameObject.name.Equals ("btnEquip")) {
			transform.root.GetComponent<ShopMenuStatus> ().EquipCurrentVehicle ();
		} else if (gameObject.name.Equals ("btnNext")) {
			transform.root.GetComponent<ShopMenuStatus> ().NextVehicleColor ();
		} else if (gameObject.name.Equals ("btnPrevious")) {
			transform.root.GetComponent<ShopMenuStatus> ().PreviousVehicleColor ();
		} else if (gameObject.name.Equals ("btnNextMachine")) {
			transform.root.GetComponent<ShopMenuStatus> ().NextVehicleType ();
		} else if (gameObject.name.Equals ("btnPreviousMachine")) {
			transform.root.GetComponent<ShopMenuStatus> ().PreviousVehicleType ();
		} else if (gameObject.name.Equals ("btnBuyCoins")) {
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKMENU);
			
		} else if (gameObject.name.Equals ("backBtn")) {
			// Returns to the state the shop was opened from; btnShop in the HUD paused time, so it
			// resumes only when that state is GAMEPLAY.
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousMainGameState());

			if (GameManager.Instance.GetPreviousMainGameState() == GameManager.GameState.GAMEPLAY)
			{
				Time.timeScale = 1;
			}
		}
	}
}
