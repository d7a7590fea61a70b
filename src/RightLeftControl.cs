/// <summary>
/// Steering from the left and right control: negative left, positive right, zero straight.
/// </summary>
public class RightLeftControl {
	public static float move;
}
