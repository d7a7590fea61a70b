using UnityEngine;
using PublicENUMS;

/// <summary>
/// Leads the player through each activity's tutorial with arrows, an instruction panel, a picture
/// panel and a short info panel. The arrays of texts, pictures and arrows are set in the level.
/// </summary>
public class TutorialManager : MonoBehaviour {

	public enum TutorialState { MAP, VEHICLECONFIG, ACTIVATEMACHINE, NONE, HARVESTVEHICLECONFIG, HARVESTSWITCHVEHICLE, HARVESTCONNECTTOTRAILER, HARVESTPARKTRAILER }

	public TutorialState currentState = TutorialState.NONE;
	/// <summary>One arrow per TutorialState, in its order; NONE has none.</summary>
	public GameObject[] stateArrows;

	public GameObject activityBtnArrow;
	public GameObject optionsArrow;
	public GameObject pricesArrow;
	public GameObject sellingPlaceMapArrow;
	public GameObject harvesterCapacityArrow;

	public GameObject textPanel;
	public UILabel textPanelLabel;
	/// <summary>First and second instruction text of each ActivityType, in its order.</summary>
	public string[] firstInstructions;
	public string[] secondInstructions;

	public GameObject screenShotPanel;
	public UISprite screenShotSprite;
	/// <summary>The picture of each ActivityType, in its order.</summary>
	public string[] screenShotNames;

	public GameObject infoPanel;
	public UILabel infoLabel;
	public float infoPanelTime = 3f;

	/// <summary>
	/// Moves on only to NONE or to the state right after the current one, so a caller that is not
	/// at the step before has no effect.
	/// </summary>
	public void SwitchState (TutorialState state) {
		if (state != TutorialState.NONE && state != currentState + 1) {
			return;
		}
		ShowHideArrow (StateArrow (currentState), false);
		currentState = state;
		ShowHideArrow (StateArrow (currentState), true);
	}

	private GameObject StateArrow (TutorialState state) {
		return (int)state < stateArrows.Length ? stateArrows [(int)state] : null;
	}

	private void ShowHideArrow (GameObject arrow, bool show) {
		if (arrow != null) {
			arrow.SetActive (show);
		}
	}

	public void ShowHideActivityBtnArrow (bool show) {
		ShowHideArrow (activityBtnArrow, show);
	}

	public void ShowHideOptionsArrow (bool show) {
		ShowHideArrow (optionsArrow, show);
	}

	public void ShowHidePricesArrow (bool show) {
		ShowHideArrow (pricesArrow, show);
	}

	public void ShowHideSellingPlaceMapArrow (bool show) {
		ShowHideArrow (sellingPlaceMapArrow, show);
	}

	public void ShowHideHarvesterCapacityArrow (bool show) {
		ShowHideArrow (harvesterCapacityArrow, show);
	}

	public void ShowHideTextPanel (bool show, ActivityType type, bool isSecondInstruction) {
		textPanel.SetActive (show);
		textPanelLabel.text = isSecondInstruction ? secondInstructions [(int)type] : firstInstructions [(int)type];
	}

	public void ShowHideScreenShotPanel (bool show, ActivityType type) {
		screenShotPanel.SetActive (show);
		screenShotSprite.spriteName = screenShotNames [(int)type];
	}

	public void ShowInfoPanel (string text) {
		infoLabel.text = text;
		infoPanel.SetActive (true);
		CancelInvoke ();
		Invoke ("HideInfoPanel", infoPanelTime);
	}

	private void HideInfoPanel () {
		infoPanel.SetActive (false);
	}
}
