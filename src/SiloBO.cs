/// <summary>
/// One silo: its id, the crop it stores and that crop's quantity.
/// </summary>
public class SiloBO {
	public int Id;
	public PublicENUMS.CropsType CropType;
	public float Quantity;
}
