using UnityEngine;

/// <summary>
/// Keeps its map object over its target; SwitchToSecondaryTarget swaps to the other vehicle.
/// </summary>
public class MapHandler : MonoBehaviour {
	public Transform target;
	public Transform secondaryTarget;

	void LateUpdate () {
		transform.position = new Vector3 (target.position.x, transform.position.y, target.position.z);
	}

	public void SwitchToSecondaryTarget () {
		Transform oldTarget = target;
		target = secondaryTarget;
		secondaryTarget = oldTarget;
	}
}
