/// <summary>
/// Whether the hitched machine is working.
/// </summary>
public class EffectOnMachine {
	public static bool isMachineActivated;
}
