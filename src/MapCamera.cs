using UnityEngine;

/// <summary>
/// Switches the map camera on and off with the map panel.
/// </summary>
public class MapCamera : MonoBehaviour {
	public Camera mapCamera;

	public void EnableCamera () {
		mapCamera.enabled = true;
	}

	public void DisableCamera () {
		mapCamera.enabled = false;
	}
}
