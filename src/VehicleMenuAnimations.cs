/*
 * Slides the vehicle panel into place at start. When Escape is pressed, it replaces the current
 * panel with the level selection menu.
 */
using UnityEngine;

public class VehicleMenuAnimations : MonoBehaviour {

	public GameObject btnUnlockAllVehicles;
	public GameObject vehicleMenuPanel;
	public GameObject vehicleSliderPanel;
	public GameObject vehiclePanel;
	public GameObject playPanel;
	// Use this for initialization
	void Start () {

		// Moves the panel to local position (-128, 345, 0) over three seconds.
		iTween.MoveTo(vehiclePanel,iTween.Hash(
				"position",new Vector3(-128,345,0),
				"islocal",true,
				"time",3
				));
	}


	// Update is called once per frame
	void Update () {


		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Destroys the object tagged "panel", frees unused assets, then loads and instantiates
			// the LevelSelection prefab from Resources.
			Destroy(GameObject.FindGameObjectWithTag("panel"));
			Resources.UnloadUnusedAssets();
			
			Instantiate(Resources.Load("Menus/LevelSelection"));
		}
	
	}

}
