/// <summary>
/// The player's settings and progress, shared by every script.
/// </summary>
public class UserPrefs {
	public static int currentField = 1;
	public static bool isHarvestActivity;
	public static bool isSellingActivity;
	public static int currentCameraControl = 1;
	/// <summary>The MachineType driven: HARVESTER or TRACTOR.</summary>
	public static int currentMachineType = (int)PublicENUMS.MachineType.TRACTOR;
	public static bool isTractorSelected;
	public static bool isTilt;
	public static int accelerometerFactor;

	public static bool isPloughTutorialCompleted;
	public static bool isSowTutorialCompleted;
	public static bool isSprayTutorialCompleted;
	public static bool isHarvestTutorialCompleted;
	public static bool isSellTutorialCompleted;

	public static float harvestorDefaultCapacity = 400;
	public static int totalXp;
	public static int totalCoins;

	/// <summary>Shaped like the shop's sprite lists: tractor, harvestor, trailer, sprayer, seed drill, cultivator.</summary>
	public static bool[][] unlockedVehicles = new bool[][] { new bool[] { true, false, false }, new bool[] { true, false, false }, new bool[] { true }, new bool[] { true, false, false }, new bool[] { true }, new bool[] { true } };
	public static int[] selectedVehicles = new int[6];
	public static int currentVehicleId;
	public static int currentVehicleSpriteId;
}
