/*
 * Spins the harvester blade, removes crops it hits while moving forward, and closes out the
 * harvest once no food-tagged object remains. Start resets the static flags, sets the harvester's
 * Capacity and snapshots the silo quantity for the field's crop. Update compares the silo against
 * that snapshot plus the expected yield. When enough has arrived, it credits the trailer's
 * carringAmount to the silo and advances the field to its next activity. The flags are static, so
 * every instance shares them.
 */
using UnityEngine;
using System.Collections;

public class RollBlade : MonoBehaviour
{
	public ParticleSystem particle;
	public static bool isMachineFull;
	public static bool isHarvesterTurnedOn;
	public static bool isReadyToHarvest;
	public static bool isFieldEmpty;
	private float totalYieldInCurrentField;
	public static float siloQuatityOfCurrentCropType;
	private SiloBO siloOfCurrentCropType;
	public static float cropsDestroyed = 0;
	private bool isTutorialShown;

	// Use this for initialization
	void Start ()
	{
		isFieldEmpty = false;
		isHarvesterTurnedOn = false;

		GameObject.Find ("ActivtyManager").GetComponent<ActivityManager> ().setFields ();

		cropsDestroyed = 0;

		if (SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].CurrentActivity.Type == PublicENUMS.ActivityType.HARVEST) {
			/*if harvestor harvests crops,
			it will be calculated and assigned to selling activitity*/
			totalYieldInCurrentField = (GameObject.FindGameObjectsWithTag ("food").Length) * 20;
			// Silo ids are 1-based, hence the minus one when indexing Silos; Fields is indexed the
			// same way through UserPrefs.currentField.
			siloOfCurrentCropType = SingeltonBase<DataManager>.Instance.Silos [SingeltonBase<DataManager>.Instance.GetSiloIdOnCropType (SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].CropType) - 1];
			siloQuatityOfCurrentCropType = siloOfCurrentCropType.Quantity;
			if (!UserPrefs.isHarvestTutorialCompleted) {
				SingeltonBase<DataManager>.Instance.GetMachineByType (PublicENUMS.MachineType.HARVESTER).Capacity = totalYieldInCurrentField;
			} else {
				// Capacity grows by half the default for each unit of selectedVehicles[1]; with a
				// default of 1000 and a value of 2 it is 1000 + 1.0 * 1000 = 2000.
				SingeltonBase<DataManager>.Instance.GetMachineByType (PublicENUMS.MachineType.HARVESTER).Capacity = UserPrefs.harvestorDefaultCapacity + (UserPrefs.selectedVehicles [1] * 0.5f) * UserPrefs.harvestorDefaultCapacity;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isHarvesterTurnedOn) {
			gameObject.transform.Rotate (3f, 0, 0);
		}

		if (UserPrefs.isHarvestActivity && !UserPrefs.isSellingActivity && SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].CurrentActivity.Type == PublicENUMS.ActivityType.HARVEST) {
			if (GameObject.FindGameObjectWithTag ("food") == null) {
				// if all crops are cut by harvester
				isFieldEmpty = true;
				// The silo must have received all but 100 of the expected yield; with a snapshot
				// of 500 and a yield of 200, the check passes once the silo holds 600 or more.
				if (siloOfCurrentCropType.Quantity >= siloQuatityOfCurrentCropType + (totalYieldInCurrentField - 100)) {
					//if siloQunality has been increased,
					//view will be back to map automatically.

					if (!UserPrefs.isHarvestTutorialCompleted) {
						UserPrefs.isHarvestTutorialCompleted = true;
					}

					// last chance to load grains in trailer automaticly
					GrainsManager tempGrain = GameObject.Find ("Trailer").GetComponent<GrainsManager> ();
					siloOfCurrentCropType.Quantity += tempGrain.carringAmount;
					tempGrain.carringAmount = 0;

					isReadyToHarvest = false;
					//activity has been complete,
					//set next activity.

					SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].State = PublicENUMS.FieldState.DEAD;
					// The next activity becomes current and gets a start time only when it is
					// timed, and only then is a new next activity computed from it.
					SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].CurrentActivity = SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].NextActivity;
					
					if (SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].CurrentActivity.IsTimeRequired) {
						SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].CurrentActivityStartTime = System.DateTime.Now;
					}
					
					SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].NextActivity = assignNextActivity ();

					GameObject.FindGameObjectWithTag ("Player").gameObject.SendMessage ("ParkingComplete");
				}
			}
		}
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.name.Contains ("CornCrop")) {
			Destroy (collision.gameObject);
		}
	}

    void OnTriggerEnter (Collider other)
    {
		if (isHarvesterTurnedOn && !isMachineFull) {
			if (other.gameObject.name.Contains ("Crop")) {
				//check if harvester moving forward
				if (transform.parent.parent.transform.InverseTransformDirection (gameObject.transform.parent.transform.parent.rigidbody.velocity).z > 0) {
					if (!UserPrefs.isHarvestTutorialCompleted && !isTutorialShown) {
						isTutorialShown = true;
						GameObject.FindWithTag ("Hud").GetComponent<TutorialManager> ().ShowHideHarvesterCapacityArrow (true);
						SingeltonBase<GAManager>.Instance.LogDesignEvent ("Tutorial::Harvest::StartHarvesting");
					}
					// Cancelling the pending StopParticles call keeps emission on while crops keep
					// coming, so the particles stop 1.3 seconds after the last crop is cut.
					CancelInvoke ();
				
					Destroy (other.gameObject);
					cropsDestroyed++;
					particle.enableEmission = true;

					Invoke ("StopParticles", 1.3f);
				}
			}
        }
    }

	public ActivityBO assignNextActivity ()
	{
		int nextActivityId = SingeltonBase<DataManager>.Instance.Fields [UserPrefs.currentField - 1].CurrentActivity.Id;
		foreach (ActivityBO activity in SingeltonBase<DataManager>.Instance.Activities) {
			// Activity ids cycle from 1 to 4: id 4 gives 4 % 4 + 1 = 1, and id 2 gives 3. If no
			// activity matches, null is returned.
			if (activity.Id == nextActivityId % 4 + 1) {
				return activity;
			}
		}
		return null;
	}

	private IEnumerator waitBeforeHarvest ()
	{
		
		yield return new WaitForSeconds (5);
		isReadyToHarvest = true;
	}

	private void StopParticles ()
	{
		particle.enableEmission = false;
	}
}
