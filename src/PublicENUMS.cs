/*
 * Enums shared by the game's scripts.
 */
namespace PublicENUMS
{
	public enum ActivityType { CULTIVATE, SOW, SPRAYPESTICIDE, HARVEST }

	public enum CropsType { EMPTY, WHEAT, CANOLA, BARLEY }

	/// <summary>
	/// MachineType starts at 1, so no member equals 0.
	/// </summary>
	public enum MachineType { CULTIVATOR = 1, SEEDDRILL, SPRAYER, TRAILER, HARVESTER, TRACTOR }

	public enum FieldState { DEAD }

	public enum SellingPlaceType { }
}
