using UnityEngine;

/// <summary>
/// The sell equipment dialog: which machine is about to be sold.
/// </summary>
public class SellEquipmentListener : MonoBehaviour {
	public static int idOfMachine;
}
