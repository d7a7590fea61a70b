using UnityEngine;

/// <summary>
/// The purchase confirmation dialog: what is about to be bought and for how much.
/// </summary>
public class ConfirmationDailogStatus : MonoBehaviour {
	public enum PurchaseType { FIELD, VEHICLE }

	public static int idOfItem;
	public static PurchaseType purchaseType;
	public static float price;
}
