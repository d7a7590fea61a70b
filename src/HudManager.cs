/*
 * Drives the gameplay HUD each frame. It watches for a double tap in the centre of the screen to
 * switch the camera angle, and it updates the progress label for harvesting, for the other field
 * activities, or for silo selling. It also drains and shows fuel for whichever tractor or
 * harvester is in use; when fuel runs out it strips the player vehicle's physics and opens the
 * out-of-fuel menu. setDamage handles health the same way, pausing time and opening the repair
 * menu. Start must run before Update, because Update divides by the capacity of the harvester that
 * Start caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HudManager : MonoBehaviour {

    public GameObject connectBtn;
    public GameObject disconnectBtn;
    public UILabel currrentActivityProgressLabel;
    public UILabel fuelLabel;
    public UISprite DamageBar;
    public static bool isDamageShown = false;
    /// <summary>
    /// The harvester's machine definition, not the player's copy of it, cached once in Start; only
    /// its Capacity is read.
    /// </summary>
    private MachineBO harvestor; 
    /// <summary>
    /// Latch set on the first frame fuel drain passes 99%, so the out-of-fuel menu and physics
    /// removal happen once rather than on every frame.
    /// </summary>
    public static bool isOutofFuelShown = false;
    public GameObject warning;
    /// <summary>
    /// Hidden when tilt steering is on; see SetControls.
    /// </summary>
    public GameObject[] steerBtns;
    public static SiloBO currentSilo = null;
    //The quantity left in the silo, shown on the progress label while the trailer is filled from it.
    public static float tempQuantity = 0.0f;
    //Set by the silo a trailer enters: while selling, the progress label then shows tempQuantity.
    public static bool calculateSiloPercentage = false;
    

    private void Start () {
        // Placeholder shown until the first Update writes a real value.
        currrentActivityProgressLabel.text = "000%";
        harvestor = SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.HARVESTER);

        // Start applies the tilt setting once; SetControls is public, so it can be called again
        // when that setting changes.
        SetControls();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GAMEPLAYSOUND);
	}
	
    /// <summary>
    /// A second tap counts as a double tap only if it comes within delayForSecondTap (0.7 s) of
    /// timeOfFirstTap.
    /// </summary>
    private float timeOfFirstTap = 0.0f; 
    private float delayForSecondTap = 0.7f; 
    private bool hasTappedOnce = false; 

    private bool tutorialShown = false;
    private bool isHarvestorCapacityFullMsgShow = false;
	private void Update () {

        if (Input.GetMouseButtonDown(0))//The player touches the screen
        {
            //the tab must be happened in the mid of the screen not on the controllers..
            if (Input.mousePosition.x >= Screen.width * 0.25f)
            {
                if (Input.mousePosition.x <= Screen.width * 0.75f)
                {
                    // Together with the checks above, only taps in the middle half of the width
                    // and the 40%–60% band of the height count; on a 1920x1080 screen that is x
                    // 480–1440, y 432–648.
                    if (Input.mousePosition.y >= Screen.height * 0.4f)
                    {
                        if (Input.mousePosition.y <= Screen.height * 0.60f)
                        {
                            if (!hasTappedOnce)
                            {
                                hasTappedOnce = true;
                                timeOfFirstTap = Time.time;
                            }
                            else
                            {
                                // Example: a first tap at 10.0 s and a second at 10.5 s gives 10.7
                                // >= 10.5, so the camera toggles; a second tap at 11.0 s instead
                                // restarts the window from 11.0.
                                if (hasTappedOnce && timeOfFirstTap + delayForSecondTap >= Time.time)
                                {
                                    //double tap
                                    hasTappedOnce = false;
                                    // Flips between camera controls 1 and 5; any other stored
                                    // value becomes 1. SetCameraAngle is called afterwards so the
                                    // new value takes effect.
                                    UserPrefs.currentCameraControl = UserPrefs.currentCameraControl == 1 ? 5 : 1;
                                    Camera.main.GetComponent<SmoothFollow>().SetCameraAngle();
                                }
                                else
                                {
                                    timeOfFirstTap = Time.time;
                                }
                            }
                        }
                    }
                }
            }
        }

        // Fields is indexed with currentField - 1, so currentField counts from 1.
        if (SingeltonBase<DataManager>.Instance.Fields[UserPrefs.currentField - 1].CurrentActivity.Type == PublicENUMS.ActivityType.HARVEST && 
            !RollBlade.isMachineFull && 
            UserPrefs.isHarvestActivity && 
            !UserPrefs.isSellingActivity)
        {
            // Each destroyed crop counts as 20 units of harvester capacity; with Capacity 1000 and
            // 25 crops, 25 * 20 / 1000 * 100 = 50%.
            float value = RollBlade.cropsDestroyed * 20f / harvestor.Capacity * 100f;

            // The label is capped at 100 and padded to three digits, so 50 shows as 050%.
            currrentActivityProgressLabel.text = string.Format("{0:000}%", (value > 100) ? 100 : value);

            // Once full, the !RollBlade.isMachineFull condition keeps this branch from running
            // again until the flag is cleared.
            RollBlade.isMachineFull = value >= 100 ? true : false;

            //GAManager Analytics Purpose
            if (value == 50)
            {
                if (!UserPrefs.isHarvestTutorialCompleted)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::Harvest::50%Harvested");
                }
            }

            if (RollBlade.isMachineFull || RollBlade.isFieldEmpty)
            {
                // tutorialShown limits this tutorial step to once for each HudManager instance.
                if (!UserPrefs.isHarvestTutorialCompleted && !tutorialShown)
                {
                    TutorialManager tutorial = GetComponent<TutorialManager>();
                    tutorial.ShowHideTextPanel(true, PublicENUMS.ActivityType.HARVEST, true);
                    tutorial.SwitchState(TutorialManager.TutorialState.HARVESTVEHICLECONFIG);

                    tutorialShown = true;
                }
            }

            // The "Harvester full" panel shows once per fill; the flag is cleared when the machine
            // is no longer full, so the next fill shows it again.
            if (RollBlade.isMachineFull && !isHarvestorCapacityFullMsgShow)
            {
                isHarvestorCapacityFullMsgShow = true;
                GetComponent<TutorialManager>().ShowInfoPanel("Harvester full");
            }
            else if(!RollBlade.isMachineFull && isHarvestorCapacityFullMsgShow)
            {
                isHarvestorCapacityFullMsgShow = false;
            }
        }
        else if (SingeltonBase<DataManager>.Instance.Fields[UserPrefs.currentField - 1].CurrentActivity.Type != PublicENUMS.ActivityType.HARVEST &&
            !UserPrefs.isSellingActivity)
        {
            // Example: 30 of 60 boxes destroyed gives 50%.
            float value = CultivatingCollider.BoxDestroyed / CultivatingCollider.BoxesToDestroy * 100f;

            currrentActivityProgressLabel.text = string.Format("{0:000}%", (value > 100) ? 100 : value);


            //GAManager Analytics Purpose
            if (value == 50)
            {
                // Logs for the first tutorial not yet completed, in the order plough, sow, spray.
                if (!UserPrefs.isPloughTutorialCompleted)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::Cultivate::50%Cultivated");
                }
                else if (!UserPrefs.isSowTutorialCompleted)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::Sow::50%Sowed");
                }
                else if (!UserPrefs.isSprayTutorialCompleted)
                {
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial::SprayPesticide::50%Sprayed");
                }
            }
        }
        else if (UserPrefs.isSellingActivity && currentSilo != null && tempQuantity >= 0.0f && calculateSiloPercentage)
        {
            // In the selling branch the label shows the silo quantity as four digits with no
            // percent sign.
            currrentActivityProgressLabel.text = string.Format("{0:0000}", tempQuantity);
        }

        //calculate the fuel
        if (UserPrefs.currentMachineType == (int)PublicENUMS.MachineType.TRACTOR)
        {
            // Percentage of the default fuel used so far; with DefaultFuel 10 and CurrentFuel 4
            // this is 60, and the label below shows 040%.
            var totalFuelDrained = (SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.TRACTOR).DefaultFuel - SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.TRACTOR).CurrentFuel) / SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.TRACTOR).DefaultFuel * 100f;
            
            if (totalFuelDrained > 99 && !isOutofFuelShown)
            {
                isOutofFuelShown = true;
                fuelLabel.text = "000";
                GameObject.FindGameObjectWithTag("Player").GetComponent<Wheels4Control>().RemovePhysics();
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.OUTOFFUELMENU);
            }
           
            // When drain lies between 99 and 100, both this block and the one above run in the
            // same frame. A negative drain, where current fuel is above the default, displays as
            // 100%.
            if (totalFuelDrained < 100)
            {
                fuelLabel.text = string.Format("{0:000}%", (totalFuelDrained < 0) ? 100 : 100 - totalFuelDrained);
                // Removes one fuel unit for every 60 seconds of frame time.
                SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.TRACTOR).CurrentFuel = SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.TRACTOR).CurrentFuel - (Time.deltaTime/60);        
            }
        } 
        else if (UserPrefs.currentMachineType == (int)PublicENUMS.MachineType.HARVESTER)
        {
            // Same calculation and handling as the tractor branch, using the harvester's default
            // and current fuel.
            var totalFuelDrained = (SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.HARVESTER).DefaultFuel - SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.HARVESTER).CurrentFuel) / SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.HARVESTER).DefaultFuel * 100f;
            
            if (totalFuelDrained > 99 && !isOutofFuelShown)
            {
                isOutofFuelShown = true;
                fuelLabel.text = "000";
                GameObject.FindGameObjectWithTag("Player").GetComponent<Wheels4Control>().RemovePhysics();
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.OUTOFFUELMENU);
            }

            if (totalFuelDrained < 100)
            {
                fuelLabel.text = string.Format("{0:000}%", (totalFuelDrained < 0) ? 100 : 100 - totalFuelDrained);
                SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.HARVESTER).CurrentFuel = SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.HARVESTER).CurrentFuel - (Time.deltaTime / 60); 
        
            }
        }
	}
		
	private void LateUpdate ()
	{
		
	}

	public void ShowConnectButton ()
	{
		connectBtn.SetActive (true);

	}

	public void HideConnectButton ()
	{
		connectBtn.SetActive (false);
	}

	public void ShowDisconnectButton ()
	{
		disconnectBtn.SetActive (true);
	}

    public void SetControls()
    {
        foreach (GameObject btn in steerBtns)
        {           
            if (UserPrefs.isTilt)
            {
                btn.SetActive(false);
            }
            else
            {
                btn.SetActive(true);
            }
            
        }
    }

	public void HideDisconnectButton ()
	{
		disconnectBtn.SetActive (false);
	}



	/// <summary>
	/// Returns the efficiency of the first harvester found among the player's machines, or 0.5 when
	/// the player owns none.
	/// </summary>
	private float returnHarvesterEfficiency() {
		foreach (PlayerMachineBO machine in SingeltonBase<DataManager>.Instance.PlayerMachines) {
			if (machine.Machine.Type == PublicENUMS.MachineType.HARVESTER) {
				return machine.CurrentEffiency;
			}
		}
		return 0.5f;
	}

	/// <summary>
	/// After a 5-second wait, takes 5 fuel from the machine, but only if the current machine type
	/// still equals the one passed in when the coroutine started.
	/// </summary>
	IEnumerator fuelHandling(int currentmachine, PlayerMachineBO machine){
		yield return new WaitForSeconds (5.0f);
		if (currentmachine == UserPrefs.currentMachineType) {
			machine.CurrentFuel = machine.CurrentFuel - 5f;
		}			
	}

	public void enableWarning(){
        warning.SetActive (true);
	}

	public void disableWarning(){
        warning.SetActive (false);
	}

	/// <summary>
	/// Damage is a fraction from 0 to 1 of the default health lost; with DefaultHealth 200 and
	/// CurrentHealth 50 the bar fills to 0.75.
	/// </summary>
	public void setDamage(){
		if (UserPrefs.currentMachineType == (int)PublicENUMS.MachineType.TRACTOR) {
			var totalDamage = (SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.TRACTOR).DefaultHealth - SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.TRACTOR).CurrentHealth) / SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.TRACTOR).DefaultHealth;
		
            // Past 0.99 the method freezes game time, fills the bar and opens the repair menu.
            // Nothing latches this, so every call past the threshold repeats it.
            if (totalDamage > .99) {
				Time.timeScale = 0;
				DamageBar.fillAmount = 1;
				GameObject.FindGameObjectWithTag("Player").GetComponent<Wheels4Control> ().RemovePhysics ();
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.DAMAGEREPAIRMENU);
			}
			
         // Between 0.99 and 1 both blocks run, so the bar ends at the exact fraction rather than
         // 1.
         if (totalDamage < 1) {
				DamageBar.fillAmount = totalDamage;		
			}
		} else if (UserPrefs.currentMachineType == (int)PublicENUMS.MachineType.HARVESTER) {
			var totalDamage = (SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.HARVESTER).DefaultHealth - SingeltonBase<DataManager>.Instance.GetPlayerMachineByType(PublicENUMS.MachineType.HARVESTER).CurrentHealth) / SingeltonBase<DataManager>.Instance.GetMachineByType(PublicENUMS.MachineType.HARVESTER).DefaultHealth;
			
                // Same threshold handling as the tractor branch, using the harvester's default and
                // current health.
                if (totalDamage > .99) {
				Time.timeScale = 0;
				DamageBar.fillAmount = 1;
				GameObject.FindGameObjectWithTag("Player").GetComponent<Wheels4Control> ().RemovePhysics ();
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.DAMAGEREPAIRMENU);
			}

                if (totalDamage < 1) {
				DamageBar.fillAmount = totalDamage;
          		
			}
		}
	}
}
