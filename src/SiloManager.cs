/*
 * Loads grain from a silo into a trailer whose Liftable_Back collider is inside the silo's trigger
 * during the selling activity. Entering snapshots the silo quantity into siloQuantity and the HUD,
 * and starts the pour only for an empty trailer or one already carrying this crop. Staying waits 4
 * seconds, then each step grows the trailer's grains and adds 10 to siloTakenOutGrainsQuantity
 * until the trailer is full, the silo runs out or emission stops. Leaving moves the taken amount
 * from the silo record to the trailer's carringAmount.
 */
using UnityEngine;

public class SiloManager : MonoBehaviour
{
	public ParticleSystem particle;
	private float timeSpentOnStay;
	public PublicENUMS.CropsType cropType;
	private float siloQuantity;
	public float siloTakenOutGrainsQuantity;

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

				timeSpentOnStay = 0;
				GrainsManager grainsManager = collisionObject.GetComponent<GrainsManager> ();
				if (grainsManager == null) {
					grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager> ();
				}
				siloTakenOutGrainsQuantity = 0;
				siloQuantity = SingeltonBase<DataManager>.Instance.Silos [SingeltonBase<DataManager>.Instance.GetSiloIdOnCropType (cropType) - 1].Quantity;
				HudManager.currentSilo = SingeltonBase<DataManager>.Instance.Silos [SingeltonBase<DataManager>.Instance.GetSiloIdOnCropType (cropType) - 1];
				HudManager.tempQuantity = siloQuantity;
				HudManager.calculateSiloPercentage = true;
				// An empty trailer adopts this silo's crop, so the check that follows always lets
				// it load.
				if (grainsManager.isEmpty) {
					grainsManager.carringCrop = cropType;
				}
				if (grainsManager.isEmpty || cropType == grainsManager.carringCrop) {
					if (siloQuantity > 0) {

						particle.enableEmission = true;
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.GRAINSOUND);
					}
				}
				
			}
		}
	}

	void OnTriggerStay (Collider collisionObject)
	{
		if (collisionObject.name.Equals ("Trailer") || collisionObject.transform.parent.name.Equals ("Trailer")) {
			if (collisionObject.name.Equals ("Liftable_Back") && UserPrefs.isSellingActivity) {
				timeSpentOnStay += Time.deltaTime;
				GrainsManager grainsManager = collisionObject.GetComponent<GrainsManager> ();
				if (grainsManager == null) {
					grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager> ();
				}

				// Emission acts as the loading switch: once any condition fails it is turned off,
				// and loading does not resume until the trailer enters again.
				if (!grainsManager.IsFull (siloTakenOutGrainsQuantity) && siloQuantity > 0 && particle.enableEmission && siloTakenOutGrainsQuantity < siloQuantity) {
					if (timeSpentOnStay >= 4) {
						grainsManager.EnableMeshRenderer ();
						grainsManager.FillGrains (0.0001f);
						siloTakenOutGrainsQuantity += 10;
					}
					HudManager.tempQuantity = siloQuantity - siloTakenOutGrainsQuantity;
				} else {
					// Taking 10 per step can overshoot: with a silo of 95 the count reaches 100,
					// so it is clamped to 95 and siloQuantity is set to 0.
					if (siloTakenOutGrainsQuantity > siloQuantity) {
						siloTakenOutGrainsQuantity = siloQuantity;
						siloQuantity = 0f;
					}
					particle.enableEmission = false;
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.STOPGRAINSSOUND);
				}
				
			}
		}
	}

	void OnTriggerExit (Collider collisionObject)
	{
		// Unlike the other handlers, this one checks only the parent's name and takes
		// GrainsManager from the parent alone.
		if (collisionObject.transform.parent.name.Equals ("Trailer") && collisionObject.name.Equals ("Liftable_Back") && UserPrefs.isSellingActivity) {

			particle.enableEmission = false;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.STOPGRAINSSOUND);
			// The trailer leaves carrying what it took, and the silo keeps the rest.
			GrainsManager grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager> ();
			grainsManager.SetCarringAmount (grainsManager.carringAmount + siloTakenOutGrainsQuantity);
			SingeltonBase<DataManager>.Instance.Silos [SingeltonBase<DataManager>.Instance.GetSiloIdOnCropType (cropType) - 1].Quantity -= siloTakenOutGrainsQuantity;
		}
	}
}
