/*
 * Unloads a trailer at a selling place through three trigger events on the trailer's Liftable_Back
 * collider, acting only during the selling activity. Entering opens the back panels and starts the
 * grain effect. Staying lowers the grains step by step until GrainsManager reports empty and then
 * hides them. Leaving closes the panels and stops the sound. Each handler looks for GrainsManager
 * on the collider first and then on its parent.
 */
using UnityEngine;

public class SellingPlaceTrailerDectection : MonoBehaviour
{
	public PublicENUMS.SellingPlaceType sellingPlace;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}



	void OnTriggerEnter (Collider collisionObject)
	{
		if (collisionObject.name.Equals ("Trailer") || collisionObject.transform.parent.name.Equals ("Trailer")) {
			
			if (collisionObject.name.Equals ("Liftable_Back") && UserPrefs.isSellingActivity) {
				GrainsManager grainsManager = collisionObject.GetComponent<GrainsManager> ();
				if (grainsManager == null) {
					grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager> ();
				}
				grainsManager.OpenTrailer ();
			}
		}
	}

	void OnTriggerStay (Collider collisionObject)
	{
		
		if (collisionObject.name.Equals ("Trailer") || collisionObject.transform.parent.name.Equals ("Trailer")) {
			
			if (collisionObject.name.Equals ("Liftable_Back") && UserPrefs.isSellingActivity) {
				GrainsManager grainsManager = collisionObject.GetComponent<GrainsManager> ();
				if (grainsManager == null) {
					grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager> ();
				}
				if (!grainsManager.isEmpty) {

					// Each physics step inside the trigger lowers the grains by 0.001; with the
					// default levels of 0.25 and 0.01 that takes about 240 steps.
					grainsManager.EmptyGrains (0.001f);
				} else {
					grainsManager.DisableMeshRenderer ();
				}
			}
		}
	}

	void OnTriggerExit (Collider collisionObject)
	{
		
		if (collisionObject.name.Equals ("Trailer") || collisionObject.transform.parent.name.Equals ("Trailer")) {
			
			if (collisionObject.name.Equals ("Liftable_Back") && UserPrefs.isSellingActivity) {
				GrainsManager grainsManager = collisionObject.GetComponent<GrainsManager> ();
				if (grainsManager == null) {
					grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager> ();
				}
				
				grainsManager.CloseTrailer ();
			}
		}
	}
}
