using UnityEngine;

/// <summary>
/// Shows one menu of the menus level at a time, in the order set in the level. Going on from the
/// last menu, the dashboard, starts the chosen activity in the farm level.
/// </summary>
public class MenuManager : MonoBehaviour {
	public GameObject[] menus;
	public int currentMenu;
	public string farmLevel = "FarmScene";

	void Start () {
		ShowMenu ();
	}

	public void SwitchNextMenu () {
		if (currentMenu == menus.Length - 1) {
			Application.LoadLevel (farmLevel);
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.GAMEPLAY);
		} else {
			currentMenu++;
			ShowMenu ();
		}
	}

	public void SwitchPreviousMenu () {
		if (currentMenu > 0) {
			currentMenu--;
			ShowMenu ();
		}
	}

	private void ShowMenu () {
		for (int index = 0; index < menus.Length; index++) {
			menus [index].SetActive (index == currentMenu);
		}
	}
}
