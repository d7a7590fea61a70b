/*
 * Seeds the farm's starting data once in Awake and answers lookups by machine type and by crop.
 * Awake calls base.Awake first, then fills activities, silos and machines. Only after Machines is
 * full does it build the player's machines through GetMachineByType and the fields from Activities
 * by index, so moving those blocks up would break them. Lookups are linear scans returning the
 * first match.
 */
using System.Collections.Generic;
using PublicENUMS;

/// <summary>
/// Holds the farm's data: fields, silos, machines, activities and the player's machines. Awake
/// fills the starting data.
/// </summary>
public class DataManager : SingeltonBase<DataManager> {
	public List<FieldBO> Fields = new List<FieldBO>();
	public List<SiloBO> Silos = new List<SiloBO>();
	/// <summary>In MachineType order, CULTIVATOR first and TRACTOR last.</summary>
	public List<MachineBO> Machines = new List<MachineBO>();
	public List<ActivityBO> Activities = new List<ActivityBO>();
	public List<PlayerMachineBO> PlayerMachines = new List<PlayerMachineBO>();

	public override void Awake () {
		base.Awake ();
		// Ids run 1 to 4; only spraying (300 s) and harvesting (600 s) are timed.
		Activities.Add (new ActivityBO { Id = 1, Type = ActivityType.CULTIVATE });
		Activities.Add (new ActivityBO { Id = 2, Type = ActivityType.SOW });
		Activities.Add (new ActivityBO { Id = 3, Type = ActivityType.SPRAYPESTICIDE, IsTimeRequired = true, TotalTime = 300 });
		Activities.Add (new ActivityBO { Id = 4, Type = ActivityType.HARVEST, IsTimeRequired = true, TotalTime = 600 });

		Silos.Add (new SiloBO { Id = 1, CropType = CropsType.WHEAT });
		Silos.Add (new SiloBO { Id = 2, CropType = CropsType.CANOLA });
		Silos.Add (new SiloBO { Id = 3, CropType = CropsType.BARLEY });

		Machines.Add (new MachineBO { Type = MachineType.CULTIVATOR, Price = 1500, DefaultHealth = 100, DefaultEffiency = 1 });
		Machines.Add (new MachineBO { Type = MachineType.SEEDDRILL, Capacity = 500, Price = 2000, DefaultHealth = 100, DefaultEffiency = 1 });
		Machines.Add (new MachineBO { Type = MachineType.SPRAYER, Capacity = 300, Price = 2500, DefaultHealth = 100, DefaultEffiency = 1 });
		Machines.Add (new MachineBO { Type = MachineType.TRAILER, Capacity = 1000, Price = 3000, DefaultHealth = 100, DefaultEffiency = 1 });
		Machines.Add (new MachineBO { Type = MachineType.HARVESTER, Capacity = 400, Price = 10000, DefaultFuel = 10, DefaultHealth = 100, DefaultEffiency = 1, Hp = 250, DefualtMaxSpeed = 20 });
		Machines.Add (new MachineBO { Type = MachineType.TRACTOR, Price = 8000, DefaultFuel = 10, DefaultHealth = 100, DefaultEffiency = 1, Hp = 150, DefualtMaxSpeed = 30 });

		// The player starts with tractor, harvester and trailer, each at its machine's default
		// fuel, health and efficiency.
		foreach (MachineType type in new [] { MachineType.TRACTOR, MachineType.HARVESTER, MachineType.TRAILER }) {
			MachineBO machine = GetMachineByType (type);
			PlayerMachines.Add (new PlayerMachineBO { Machine = machine, CurrentFuel = machine.DefaultFuel, CurrentHealth = machine.DefaultHealth, CurrentEffiency = machine.DefaultEffiency });
		}

		// Activities[0] is CULTIVATE, [1] SOW and [3] HARVEST. Field 2 is mid-harvest of wheat,
		// started a day before now; Field 3 is locked with a price of 2500.
		Fields.Add (new FieldBO { Name = "Field 1", IsUnlocked = true, CurrentActivity = Activities [0], NextActivity = Activities [1] });
		Fields.Add (new FieldBO { Name = "Field 2", IsUnlocked = true, CurrentActivity = Activities [3], NextActivity = Activities [0], CropType = CropsType.WHEAT, CurrentActivityStartTime = System.DateTime.Now.AddDays (-1) });
		Fields.Add (new FieldBO { Name = "Field 3", Price = 2500, CurrentActivity = Activities [0], NextActivity = Activities [1] });
	}

	public MachineBO GetMachineByType (MachineType type) {
		// Find returns null when no machine has that type.
		return Machines.Find (machine => machine.Type == type);
	}

	public PlayerMachineBO GetPlayerMachineByType (MachineType type) {
		return PlayerMachines.Find (machine => machine.Machine.Type == type);
	}

	/// <summary>The 1-based id of the silo for that crop, or 0 when none holds it.</summary>
	public int GetSiloIdOnCropType (CropsType cropType) {
		// For example, BARLEY finds the third silo and returns 3.
		SiloBO silo = Silos.Find (item => item.CropType == cropType);
		return silo == null ? 0 : silo.Id;
	}
}
