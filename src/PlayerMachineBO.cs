/// <summary>
/// Pairs a MachineBO with its current fuel, health and efficiency values.
/// </summary>
public class PlayerMachineBO {
	public MachineBO Machine;
	public float CurrentFuel;
	public float CurrentHealth;
	public float CurrentEffiency;
}
