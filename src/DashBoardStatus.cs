/*
 * Fills a dashboard of field slots from DataManager's field list and disables the sell button when
 * no silo holds grain. The UI arrays are parallel, with one entry per slot, and fieldsNames sets
 * the slot count. Start calls SetStatus once, then SellButtonStatus; SetStatus is public, so it
 * can be run again to refresh the slots.
 */
using UnityEngine;

public class DashBoardStatus : MonoBehaviour {
		public UILabel[] fieldsNames;
		public UILabel[] fieldsStates;
		public UILabel[] fieldsNextActivity;
		public UILabel[] time;
		
		public UIButton[] fieldsBtn;
		
		public UILabel[] buyBtnLabels;
		public UISprite[] buyBtnArrowSprites;
		public UISprite[] buyBtnCoinSprites;
		public UILabel[] pricesLabel;
		public UIButton sellBtn;


	
		// Use this for initialization
		private void Start () {
				SetStatus();
				SellButtonStatus();
		}
	
		
		public void SetStatus () {
				// Every other array is read with the same index, so each must be at least as long
				// as fieldsNames.
				for(int index = 0;index<fieldsNames.Length;index++){
						if(index < SingeltonBase<DataManager>.Instance.Fields.Count){
								fieldsNames[index].text = SingeltonBase<DataManager>.Instance.Fields[index].Name.ToUpper();
								
								if(SingeltonBase<DataManager>.Instance.Fields[index].IsUnlocked){
										fieldsStates[index].text = SingeltonBase<DataManager>.Instance.Fields[index].State.ToString();
										// SPRAYPESTICIDE is replaced by readable text; every other
										// activity type shows its enum name.
										if(SingeltonBase<DataManager>.Instance.Fields[index].CurrentActivity.Type == PublicENUMS.ActivityType.SPRAYPESTICIDE){
												fieldsNextActivity[index].text = "SPRAY PESTICIDES";
										}else{
												fieldsNextActivity[index].text = SingeltonBase<DataManager>.Instance.Fields[index].CurrentActivity.Type.ToString();
										}
										// Unlocked fields need no buy widgets, and the localize
										// component is turned off so it does not refill the
										// cleared label.
										buyBtnLabels[index].GetComponent<UILocalize>().enabled = false;
										buyBtnLabels[index].text = string.Empty;
										pricesLabel[index].text = string.Empty;
										buyBtnCoinSprites[index].enabled = false;
										buyBtnArrowSprites[index].enabled = false;
										if(SingeltonBase<DataManager>.Instance.Fields[index].CurrentActivity.IsTimeRequired){
												// This is the time elapsed since the activity began.
												// With a TotalTime of 300 and 120 seconds passed,
												// the button is disabled and the Timer gets the
												// remaining 180 seconds.
												System.TimeSpan span = System.DateTime.Now - SingeltonBase<DataManager>.Instance.Fields[index].CurrentActivityStartTime;
					
												if(span.TotalSeconds <  SingeltonBase<DataManager>.Instance.Fields[index].CurrentActivity.TotalTime){
														
														fieldsBtn[index].state = UIButtonColor.State.Disabled;
														fieldsBtn[index].gameObject.collider.enabled = false;
														time[index].GetComponent<Timer>().TotalSeconds = (SingeltonBase<DataManager>.Instance.Fields[index].CurrentActivity.TotalTime-(float)span.TotalSeconds);
												}else{
														// Once the time has run out, the field can be worked
														// again, so its button is re-enabled and the timer
														// text cleared.
														fieldsBtn[index].gameObject.collider.enabled = true;
														fieldsBtn[index].state = UIButtonColor.State.Normal;
														time[index].text = string.Empty;
												}
				
										}else{
												fieldsBtn[index].gameObject.collider.enabled = true;
												fieldsBtn[index].state = UIButtonColor.State.Normal;
												time[index].text = string.Empty;
										}
				
								}else{
										time[index].text = string.Empty;
										fieldsStates[index].text = "LOCKED";
										fieldsNextActivity[index].text = string.Empty;
										// The custom format pads the price to five digits with a
										// group separator, so a price of 2500 shows as 02,500
										// under a culture that uses a comma.
										pricesLabel[index].text = string.Format("{0:00,000}",SingeltonBase<DataManager>.Instance.Fields[index].Price);
								}
						}else{
								// Slots beyond the number of fields are hidden and their labels
								// and sprites cleared.
								fieldsBtn[index].gameObject.SetActive(false);
								fieldsNames[index].text = string.Empty;
								time[index].text = string.Empty;
								fieldsStates[index].text =string.Empty;
								fieldsNextActivity[index].text = string.Empty;
								buyBtnLabels[index].text = string.Empty;
								buyBtnCoinSprites[index].enabled = false;
								buyBtnArrowSprites[index].enabled = false;
								pricesLabel[index].text = string.Empty;
						}
			
			
				}
		}

		private void SellButtonStatus(){

				// This only disables the button; nothing here re-enables it, since it runs once
				// from Start.
				if(!IsAnySiloContainsGrains()){
						sellBtn.state = UIButtonColor.State.Disabled;
						sellBtn.collider.enabled = false;
				}
		}

		private bool IsAnySiloContainsGrains(){
				//if any silo contains grains,result will be true;
				foreach (SiloBO item in SingeltonBase<DataManager>.Instance.Silos) {
						if(item.Quantity > 0)
								return true;
				}
				return false;
		}

		private void Update () {
		
		}
}
