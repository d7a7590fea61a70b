using UnityEngine;

/// <summary>
/// While moveCamera is true, dragging on the screen pans the camera over the ground.
/// </summary>
public class CameraTouchMovement : MonoBehaviour {
	public static bool moveCamera = true;
	public float panSpeed = 0.1f;
	private Vector3 lastMousePosition;

	void Update () {
		if (moveCamera && Input.GetMouseButton (0) && !Input.GetMouseButtonDown (0)) {
			Vector3 drag = Input.mousePosition - lastMousePosition;
			transform.position = transform.position - new Vector3 (drag.x, 0, drag.y) * panSpeed;
		}
		lastMousePosition = Input.mousePosition;
	}
}
