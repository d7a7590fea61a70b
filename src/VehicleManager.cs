using UnityEngine;

/// <summary>
/// Puts each vehicle's selected colour variant on its renderer. Renderers and texture names are in
/// the shop's order: tractor, harvestor, trailer, sprayer, seed drill, cultivator.
/// </summary>
public class VehicleManager : MonoBehaviour {
	public Renderer[] vehicleRenderers;
	public string[] textureNames = new string[] { "Tractor", "Harvestor", "Trailer", "Sprayer", "SeedDrill", "Cultivator" };

	public void setVehicleTextures () {
		for (int index = 0; index < vehicleRenderers.Length; index++) {
			vehicleRenderers [index].material.mainTexture = Resources.Load ("Textures/" + textureNames [index] + "-0" + (UserPrefs.selectedVehicles [index] + 1), typeof(Texture)) as Texture;
		}
	}
}
