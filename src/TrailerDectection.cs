/*
 * Pours grain from the harvester into the trailer while the trailer's back collider stays inside
 * this trigger. Entering takes a snapshot of the static RollBlade.cropsDestroyed, resets the stay
 * timer and starts a 0.5 s delay before the grain sound plays and particles may emit. Each stay
 * step then drains the harvester's count and fills the trailer's GrainsManager until either one
 * runs out. Exit stops the delay, turns the effects off and adds the poured amount to the
 * trailer's carringAmount. The static snapshot and tutorial flag are shared by every instance of
 * this class.
 */
using System.Collections;
using UnityEngine;

public class TrailerDectection : MonoBehaviour
{

    public ParticleSystem particle;

    private float timeSpentOnStay;

    private MachineBO harvestor;

    private bool isParticlesEnabled;

    public GameObject harvestorPipe;

    /// <summary>
    /// Static, so it is shared by all instances, and each instance's Start clears it again; the
    /// harvest tutorial panel then opens at most once until the next Start.
    /// </summary>
    private static bool tutorialShown = false;

    /// <summary>
    /// Value of RollBlade.cropsDestroyed when contact began; the snapshot minus the current count
    /// gives the amount poured so far.
    /// </summary>
    private static float originalCropsDestroyed = 0;

    // Use this for initialization
    void Start() {
        tutorialShown = false;
        harvestor = DataManager.Instance.GetMachineByType(PublicENUMS.MachineType.HARVESTER);
    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter(Collider collisionObject)
    {
        // Together with the inner name check, this lets only a collider named Liftable_Back whose
        // parent is named Trailer reach the pouring logic.
        if (collisionObject.name.Equals("Trailer") || collisionObject.transform.parent.name.Equals("Trailer"))
        {
            if (collisionObject.name.Equals("Liftable_Back"))
            {
                harvestorPipe.GetComponent<RotatePanel>().enabled = true;
                StartCoroutine(waitToEnableParticles());
                // Resets the timer so that the 0.6 s mesh delay in OnTriggerStay counts from this
                // contact.
                timeSpentOnStay = 0f;
                originalCropsDestroyed = RollBlade.cropsDestroyed;
            }
        }
    }

    void OnTriggerStay(Collider collisionObject)
    {
        if (collisionObject.name.Equals("Trailer") || collisionObject.transform.parent.name.Equals("Trailer"))
        {
            if (collisionObject.name.Equals("Liftable_Back"))
            {
                // Turns the pipe panel back on if it was disabled during the contact.
                if (harvestorPipe.GetComponent<RotatePanel>().enabled==false)
                {
                    harvestorPipe.GetComponent<RotatePanel>().enabled = true;
                }
              
                timeSpentOnStay += Time.deltaTime;
                GrainsManager grainsManager = collisionObject.GetComponent<GrainsManager>();
                if (grainsManager == null)
                    grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager>();
                // UserPrefs.currentField is one-based here, so field 1 reads Fields[0].
                grainsManager.carringCrop = DataManager.Instance.Fields[UserPrefs.currentField-1].CropType;
                // Each frame moves 0.5 from the harvester's count while the trailer accepts the
                // amount poured so far, 20 a crop as on exit. Example: snapshot 10, current 7
                // gives IsFull(60).
                if (RollBlade.cropsDestroyed > 0f&&!grainsManager.IsFull((originalCropsDestroyed - RollBlade.cropsDestroyed) * 20))
                {
                    RollBlade.isMachineFull = false;
                    RollBlade.cropsDestroyed -= .5f;
                    if (isParticlesEnabled)
                        particle.enableEmission = true;

                    // The grain mesh appears and grows only after 0.6 s of contact, shortly after
                    // the 0.5 s sound delay ends.
                    if (timeSpentOnStay >= .6f)
                    {
                        grainsManager.EnableMeshRenderer();
                        grainsManager.FillGrains(.000025f);
                    }


                }
                else
                {
                    // This branch runs when the harvester is empty or the trailer is full. In the
                    // first case the count is reset to 0, because the 0.5 steps can overshoot.
                    // Example: 0.2 becomes -0.3 and is then reset to 0.
                    if (!grainsManager.IsFull((originalCropsDestroyed - RollBlade.cropsDestroyed) * 20))
                        RollBlade.cropsDestroyed = 0f;

                    particle.enableEmission = false;

                    GameManager.Instance.ChangeState(GameManager.SoundState.STOPGRAINSSOUND);

                    // Shows the harvest tutorial panel once, the first time pouring stops, if that
                    // tutorial is not yet complete.
                    if (!UserPrefs.isHarvestTutorialCompleted && !tutorialShown)
                    {
                        tutorialShown = true;

                        GameObject.FindWithTag("Hud").GetComponent<TutorialManager>().ShowHideTextPanel(true, PublicENUMS.ActivityType.HARVEST, false);
                    }


                }
            }
        }
    }

    private IEnumerator waitToEnableParticles()
    {
        // The sound and particles begin only if contact lasts 0.5 s, since OnTriggerExit stops
        // this coroutine.
        yield return new WaitForSeconds(.5f);
        GameManager.Instance.ChangeState(GameManager.SoundState.GRAINSOUND);
        isParticlesEnabled = true;
    }

    void OnTriggerExit(Collider collisionObject)
    {
        if (collisionObject.name.Equals("Trailer") || collisionObject.transform.parent.name.Equals("Trailer"))
        {
            if (collisionObject.name.Equals("Liftable_Back"))
            {
                harvestorPipe.GetComponent<RotatePanel>().enabled = false;
                // A contact shorter than 0.5 s starts no grain sound, and the next one waits again.
                StopAllCoroutines();
                isParticlesEnabled = false;

                GrainsManager grainsManager = collisionObject.GetComponent<GrainsManager>();

                if (grainsManager == null)
                    grainsManager = collisionObject.transform.parent.GetComponent<GrainsManager>();

                particle.enableEmission = false;

                GameManager.Instance.ChangeState(GameManager.SoundState.STOPGRAINSSOUND);

                // Credits the trailer on the same scale of 20 per crop that IsFull uses. Example:
                // snapshot 10 and current 4 add 120.
                grainsManager.carringAmount += (originalCropsDestroyed - RollBlade.cropsDestroyed) * 20;
                TutorialHarvestorParkingIndicator.hideMe = true;

            }
        }
    }



}
