using UnityEngine;

/// <summary>
/// Shows where to park the trailer in the harvest tutorial until hideMe is set.
/// </summary>
public class TutorialHarvestorParkingIndicator : MonoBehaviour {
	public static bool hideMe;

	void Update () {
		if (hideMe) {
			gameObject.SetActive (false);
		}
	}
}
