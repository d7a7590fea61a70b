using UnityEngine;
using System.Collections;

/// <summary>
/// Shows total XP as five zero padded digits, counting up or down to each new value.
/// </summary>
public class XpLabel : MonoBehaviour {

		private UILabel label;
		private int oldXpValue;
		private int addingFactor = 1;
		// Use this for initialization
		private void Start () {
				label = GetComponent<UILabel>();
				label.text = string.Format("{0:00000}",UserPrefs.totalXp);
				oldXpValue = UserPrefs.totalXp;
		}
	
		// Update is called once per frame
		private void Update () {
				if(oldXpValue != UserPrefs.totalXp){
						// oldXpValue is updated at the start of the coroutine, so one change
						// starts only one count; a count still running is stopped first.
						StopAllCoroutines();
						StartCoroutine(UpdateXpWithAnimation(true)); 
				}

		}

		private IEnumerator UpdateXpWithAnimation(bool animate){
				if(!animate){
						label.text = string.Format("{0:00000}",UserPrefs.totalXp);
						oldXpValue = UserPrefs.totalXp;
				}else{
						int from = oldXpValue;
						int to = UserPrefs.totalXp;
						oldXpValue = UserPrefs.totalXp;
			
						// Steps by one toward the target, so 100 to 97 shows 99, 98, 97.
						addingFactor = (to < from)?-1:1;
						while(from != to){
								// Each step waits at least a frame, so a large change counts over
								// many frames.
								yield return new WaitForSeconds (0.001f);
								from += addingFactor;
								label.text = string.Format("{0:00000}",from);
								
						}
						
				}
		}


}
