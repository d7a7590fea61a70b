/// <summary>
/// Drive inputs shared by the HUD buttons and the vehicles.
/// </summary>
public class Steer {
	public static bool forward;
	public static bool back;
	public static bool brake;
	public static bool reverse;
	/// <summary>How long steering is held, negative to the left.</summary>
	public static float timer;
	public static float maxMovementTimer = 1f;
}
