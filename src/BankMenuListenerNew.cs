/*
 * Handles clicks on bank menu buttons, choosing the action by the clicked object's name or tag.
 */
using UnityEngine;

public class BankMenuListenerNew : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
				
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		void OnClick(){
				if(gameObject.name.Equals("backBtn")){
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				}else if(gameObject.CompareTag("btnBuy")){
            // The package number is the name's last character, so a name ending in 3 buys package
            // 3; only one digit is read, and a non-digit makes int.Parse throw.
            SingeltonBase<GameManager>.Instance.PurchasePackage(int.Parse(gameObject.name[gameObject.name.Length-1].ToString()));
						
				}
		}
}
