/// <summary>
/// One field's lock, price, crop, state, and current and next activity with start time.
/// </summary>
public class FieldBO {
	public string Name;
	public bool IsUnlocked;
	public PublicENUMS.FieldState State;
	public ActivityBO CurrentActivity;
	public ActivityBO NextActivity;
	public System.DateTime CurrentActivityStartTime;
	public float Price;
	public PublicENUMS.CropsType CropType;
}
