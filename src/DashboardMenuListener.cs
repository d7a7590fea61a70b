/*
 * Routes clicks on dashboard buttons by the clicked object's name or tag. Menu buttons change the
 * game state. The sell button and unlocked field buttons set UserPrefs flags and move to the next
 * menu. Locked fields open the purchase confirmation instead.
 */
using UnityEngine;

public class DashboardMenuListener : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
				
		}
		
		// Update is called once per frame
		void Update () {
				
		}
		
		void OnClick(){
				if(gameObject.name.Equals("bankBtn")){
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.BANKMENU);
				}else if(gameObject.name.Equals("shopBtn")){
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.SHOPMENU);
				}else if(gameObject.name.Equals("optionsBtn")){
						SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.OPTIONSMENU);
				}else if(gameObject.name.Equals("btnSell")){
						UserPrefs.isSellingActivity = true;
						SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
				}else if(gameObject.CompareTag("btnFarm")){
							
						transform.root.GetComponent<TutorialManager>().ShowHideActivityBtnArrow(false);
						// The field number is the name's last digit and is 1-based, so a name
						// ending in 2 sets currentField to 2 and reads Fields[1].
						UserPrefs.currentField = int.Parse(gameObject.name[gameObject.name.Length-1].ToString());
						if(SingeltonBase<DataManager>.Instance.Fields[UserPrefs.currentField-1].IsUnlocked){
								// Only a HARVEST activity sets the harvest flag, and the selling
								// flag is cleared so a previous sell choice does not carry over.
								if(SingeltonBase<DataManager>.Instance.Fields[UserPrefs.currentField-1].CurrentActivity.Type == PublicENUMS.ActivityType.HARVEST){
										UserPrefs.isHarvestActivity = true;
								}else{
										UserPrefs.isHarvestActivity = false;
								}
								UserPrefs.isSellingActivity = false;
								SingeltonBase<GAManager>.Instance.LogDesignEvent("EpisodeMenu::Field"+UserPrefs.currentField+ "::"+SingeltonBase<DataManager>.Instance.Fields[UserPrefs.currentField-1].CurrentActivity.Type);
								SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
						}else{
								// The dialog's static item id, which is the 0-based field index,
								// and its purchase type are set before the state changes to the
								// confirmation menu.
								ConfirmationDailogStatus.idOfItem = UserPrefs.currentField-1;
								ConfirmationDailogStatus.purchaseType = ConfirmationDailogStatus.PurchaseType.FIELD;
								SingeltonBase<GAManager>.Instance.LogDesignEvent("EpisodeMenu::Field"+UserPrefs.currentField + "::Selected");
								SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.CONFIRMPURCHASEMENU);
						}
							
				}else{
						// notificationBtn has no action here.
						if(gameObject.name.Equals("notificationBtn")){
						
						}else if(gameObject.name.Equals("btnBack")){
								SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
						}
				}
		}
}
