using UnityEngine;

/// <summary>
/// On the implement: while the machine is activated, each of the field's boxes (tagged "box")
/// that it touches is destroyed and counted.
/// </summary>
public class CultivatingCollider : MonoBehaviour {
	public static float BoxDestroyed;
	public static float BoxesToDestroy;

	void Start () {
		BoxesToDestroy = GameObject.FindGameObjectsWithTag ("box").Length;
		BoxDestroyed = 0;
	}

	void OnTriggerEnter (Collider other) {
		if (EffectOnMachine.isMachineActivated && other.CompareTag ("box")) {
			Destroy (other.gameObject);
			BoxDestroyed++;
		}
	}
}
