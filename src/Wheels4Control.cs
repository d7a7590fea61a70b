using UnityEngine;

/// <summary>
/// On the tractor and the harvester: hitches and unhitches the machine set on it, switches the
/// machine's action, and ends the field's activity when RollBlade sends ParkingComplete.
/// </summary>
public class Wheels4Control : MonoBehaviour {
	/// <summary>The implement or trailer this vehicle hitches.</summary>
	public GameObject machine;

	public void RemovePhysics () {
		rigidbody.isKinematic = true;
	}

	public void JoinMachine () {
		machine.transform.parent = transform;
	}

	public void DisconnectMachine () {
		machine.transform.parent = null;
		GameObject.FindGameObjectWithTag ("Hud").GetComponent<HudManager> ().ShowConnectButton ();
	}

	public void performMachineAction () {
		EffectOnMachine.isMachineActivated = true;
	}

	public void stopMachineAction () {
		EffectOnMachine.isMachineActivated = false;
	}

	void ParkingComplete () {
		Application.LoadLevel ("MenusScene");
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.DASHBOARD);
		Time.timeScale = 1;
	}
}
