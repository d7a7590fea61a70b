/// <summary>
/// Holds one machine kind's type, capacity, price, default values, Hp and top speed.
/// </summary>
public class MachineBO {
	public PublicENUMS.MachineType Type;
	public float Capacity;
	public float Price;
	public float DefaultFuel;
	public float DefaultHealth;
	public float DefaultEffiency;
	public float Hp;
	public float DefualtMaxSpeed;
}
