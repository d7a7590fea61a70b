using UnityEngine;

/// <summary>
/// Follows the vehicle tagged Player from behind. The height and distance grow with
/// UserPrefs.currentCameraControl, from 1 (near) to 5 (far).
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distancePerStep = 4f;
	public float heightPerStep = 2f;
	private float distance;
	private float height;

	void Start () {
		if (target == null) {
			changePlayer ();
		}
		SetCameraAngle ();
	}

	void LateUpdate () {
		transform.position = target.position - target.rotation * Vector3.forward * distance + Vector3.up * height;
	}

	public void SetCameraAngle () {
		distance = UserPrefs.currentCameraControl * distancePerStep;
		height = UserPrefs.currentCameraControl * heightPerStep;
	}

	public void changePlayer () {
		target = GameObject.FindGameObjectWithTag ("Player").transform;
	}
}
