public class ActivityBO {
	public int Id;
	public PublicENUMS.ActivityType Type;
	public bool IsTimeRequired;
	/// <summary>Seconds a timed activity takes.</summary>
	public float TotalTime;
}
