/*
 * One script serves many HUD buttons, and each instance picks its behaviour from its GameObject's
 * name, so renaming a button changes what it does. OnPress records held drive buttons in static
 * flags, and the btnForward instance alone turns them, or the accelerometer, into CarMain throttle
 * and steering each frame. OnClick handles one-shot buttons for panels, map zoom, menus and
 * machine hookup, and only in the GAMEPLAY state. SwithPlayer swaps which vehicle carries the
 * Player tag, and the flags and cached car are static so every instance sees the swap.
 */
using UnityEngine;
using PublicENUMS;

public class HudMenuListnerNew : MonoBehaviour {
	
	public GameObject steerPanel;
	public GameObject controlsPanel;
	
	public GameObject showHideBtn;
	public GameObject mapPanel;
	
	/// <summary>
	/// Static so the flags set by each drive button's OnPress are read by the btnForward instance
	/// in LateUpdate.
	/// </summary>
	private static bool isForwardPressed=false;
	private static bool isBackPressed=false;
	
	private static bool isLeftPressed=false;
	private static bool isRightPressed=false;
	
	/// <summary>
	/// Button steering, kept between frames so it ramps toward about -1 or 1 while held and eases
	/// back to 0 on release.
	/// </summary>
	private static float buttonSteerValue;
	
	/// <summary>
	/// CarControl of the object tagged Player, looked up again at the end of SwithPlayer so input
	/// follows the vehicle just selected.
	/// </summary>
	private static CarControl car;
	
	public static bool isTractor;
	public GameObject tractor;
	public GameObject harvestor;
	
	public static bool isMachineConnected=false;
	
	public static bool isVehicleConfigShown=false;
	
	public UIButton machineActionBtn ;
	
	public Camera mapCamera;
	
	public GameObject otherCameraBtn;
	
	/// <summary>
	/// Per instance, so okBtn starts the harvest vehicle-config step at most once while that button
	/// object lives.
	/// </summary>
	bool isHarvestTutorialShown=false;
    /// <summary>
    /// True means the next btnActivateMachine press switches the machine on; this lives on that
    /// button, not in shared state.
    /// </summary>
    public bool switchMachineAction = true;

	// Use this for initialization
	void Start () {
		if (gameObject.name.Equals ("btnSwitchVehicle"))
		{
			isMachineConnected=false;

			// Every farm level starts in the tractor; passing true skips the map indicator
			// switch, which already points at the tractor.
			isTractor=false;
			SwithPlayer(true);
			// Static flags survive a scene load, so they are cleared here to keep a button held
			// during the change from driving the new vehicle.
			isForwardPressed=false ;
			isBackPressed=false;
			isLeftPressed=false;;
			isRightPressed=false;
		}
		
		if (gameObject.name.Equals ("btnForward"))
		{
			
			// Cached from the Player tag; SwithPlayer in btnSwitchVehicle's Start repeats the same
			// lookup, so either Start order leaves the current vehicle in car.
			car = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>() ;
			
		}
	}
	void Update()
	{
		// Tilt is read here in Update; LateUpdate then skips button steering, so this steerValue2
		// also reaches its throttle SendInput.
		if(GameManager.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY && gameObject.name.Equals("btnForward")&& UserPrefs.isTilt)
		{
			
			Debug.Log("tilt enabled "+Input.acceleration.x*2);
									// The ±0.2 dead zone applies to the doubled value, so raw 0.05
									// gives 0.1 and steers 0, raw 0.3 steers 0.6, and raw 0.8
									// passes 1.6 unclamped.
									if(Input.acceleration.x*2<=-0.2f ||Input.acceleration.x*2>=0.2f)
			{
					CarMain.steerValue2 = Input.acceleration.x*2;
			}
			else
			{
				CarMain.steerValue2 = 0f;
			}
			CarMain.SendInput(car, false, false);
		}
		
	}
	
	void LateUpdate ()
	{
		if(GameManager.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY)
		{
		if (gameObject.name.Equals ("btnForward"))
		{

			// Forward wins when both are held, and every branch calls SendInput so throttle is
			// refreshed each frame.
			if (isForwardPressed )
			{
				CarMain.accellPressedValue = 1;
				CarMain.revValue = 0;
				CarMain.SendInput(car, false, false);
			}
			else if (isBackPressed )
			{
				CarMain.revValue = -1;
				CarMain.accellPressedValue= 0;
				CarMain.SendInput(car, false, false);
			}
			else if (  !isForwardPressed &&  !isBackPressed)
			{
				CarMain.accellPressedValue= 0;
				//back forward are not pressing

				CarMain.revValue = 0;
				CarMain.SendInput(car, false, false);
			}
			if(!UserPrefs.isTilt)
			{
				
			// Holding a side moves steering 0.04 per frame, about 25 frames from centre to full
			// lock; at the limit no branch here sends, but steerValue2 keeps its value and the
			// throttle SendInput above still delivers it.
			if (isLeftPressed && buttonSteerValue > -1)
			{
				buttonSteerValue	-= 0.04f;

				CarMain.steerValue2 = buttonSteerValue;
				CarMain.SendInput(car, false, false);
			}
			else if (isRightPressed && buttonSteerValue < 1)
			{
				buttonSteerValue	+= 0.04f;

					CarMain.steerValue2 = buttonSteerValue;
				CarMain.SendInput(car, false, false);
			}
			else if (!isRightPressed && !isLeftPressed)
			{
				//straighten the wheels
				if(buttonSteerValue < 0)
				{
					// Released steering returns 0.1 per frame and is clamped at 0 so it cannot
					// overshoot: -0.25 becomes -0.15, then -0.05, then 0.05 clamped to 0.
					buttonSteerValue += 0.1f ;
					if(buttonSteerValue >0)
					{
						buttonSteerValue =0;
					}
					
						CarMain.steerValue2 = buttonSteerValue;
				CarMain.SendInput(car, false, false);
				}
				else if(buttonSteerValue > 0 )
				{
					buttonSteerValue -= 0.1f ;
					if(buttonSteerValue <0)
					{
						buttonSteerValue =0;
					}
						CarMain.steerValue2 = buttonSteerValue;
				CarMain.SendInput(car, false, false);
				}
				else
				{
						CarMain.steerValue2 = 0;
				CarMain.SendInput(car, false, false);
				}
			}
			
			}
		}
		}
	}
	
	void OnClick()
	{
		
		if(GameManager.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY)
		{
			if (gameObject.name.Equals ("btnShowControls"))
			{
				TutorialManager tutorialManager=transform.root.GetComponent<TutorialManager>();
				tutorialManager.SwitchState(TutorialManager.TutorialState.ACTIVATEMACHINE);
				
				tutorialManager.SwitchState(TutorialManager.TutorialState.HARVESTSWITCHVEHICLE);
				
				// btnHideControls disables the same MovePanel components; each show or hide button
				// activates showHideBtn and deactivates itself, so a pair pointing at each other
				// alternates.
				controlsPanel.GetComponent<MovePanel>().enabled=true;
				steerPanel.GetComponent<MovePanel>().enabled=true;
				showHideBtn.SetActive(true);
				this.gameObject.SetActive(false);
				isVehicleConfigShown=true;
			}
			else
			if (gameObject.name.Equals ("btnHideControls"))
			{
				controlsPanel.GetComponent<MovePanel>().enabled=false;	
				steerPanel.GetComponent<MovePanel>().enabled=false;
				showHideBtn.SetActive(true);
				this.gameObject.SetActive(false);
				
				isVehicleConfigShown=false;
			}
			else
			if(gameObject.name.Equals ("btnShowMap"))
			{
				TutorialManager tutorialManager=transform.root.GetComponent<TutorialManager>();
				tutorialManager.SwitchState(TutorialManager.TutorialState.NONE);
				tutorialManager.ShowHideSellingPlaceMapArrow(false);
				
				mapPanel.GetComponent<MovePanel>().enabled=true;
				showHideBtn.SetActive(true);
				
				mapPanel.GetComponent<MapCamera>().EnableCamera();
				
				// Camera touch movement is stopped while the map is open and restored by
				// btnHideMap.
				CameraTouchMovement.moveCamera=false;
				
				this.gameObject.SetActive(false);
				
				
			}
			else
			if (gameObject.name.Equals ("btnHideMap"))
			{
				mapPanel.GetComponent<MovePanel>().enabled=false;
				showHideBtn.SetActive(true);
				mapPanel.GetComponent<MapCamera>().DisableCamera();
				otherCameraBtn.SetActive(false);
				Time.timeScale=1;
				
				this.gameObject.SetActive(false);
				CameraTouchMovement.moveCamera=true;
			}
			else
			if (gameObject.name.Equals ("btnSwitchVehicle"))
			{
				TutorialManager tutorialManager=transform.root.GetComponent<TutorialManager>();
				tutorialManager.SwitchState(TutorialManager.TutorialState.HARVESTCONNECTTOTRAILER);
				
				
				// Passing false lets SwithPlayer also call SwitchToSecondaryTarget on the map
				// indicators.
				SwithPlayer(false);
			}
			else
			if (gameObject.name.Equals ("btnConnectMachine"))
			{
				GameManager.Instance.ChangeState(GameManager.SoundState.CONNECTSOUND);
				TutorialManager tutorialManager=transform.root.GetComponent<TutorialManager>();
				
				tutorialManager.SwitchState(TutorialManager.TutorialState.MAP);
				tutorialManager.SwitchState(TutorialManager.TutorialState.HARVESTPARKTRAILER);
				
				// btnActivateMachine needs this flag for tractor actions, and SwithPlayer uses it
				// to re-show the disconnect button on returning to the tractor.
				isMachineConnected=true;
				GameObject.FindWithTag("Player").GetComponent<Wheels4Control>().JoinMachine();
				
				transform.root.GetComponent<HudManager>().ShowDisconnectButton();
				
				this.gameObject.SetActive(false);
			}
			else
			if (gameObject.name.Equals ("btnDisconnectMachine"))
			{
				isMachineConnected=false;
				GameObject.FindWithTag("Player").GetComponent<Wheels4Control>().DisconnectMachine();
				
				this.gameObject.SetActive(false);
			}
			else
			if (gameObject.name.Equals ("btnShop"))
			{	
				
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND , GameManager.GameState.SHOPMENU);
				// Shop and options both pause here; their back and continue handlers set timeScale
				// to 1 only when returning to GAMEPLAY.
				Time.timeScale=0;
			}
			else
			if (gameObject.name.Equals ("btnOptions"))
			{
				transform.root.GetComponent<TutorialManager>().ShowHideOptionsArrow(false);
				
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND , GameManager.GameState.OPTIONSMENU);
				
				Time.timeScale=0;
				
			}
			else
			if (gameObject.name.Equals ("btnActivateMachine"))
			{	
				transform.root.GetComponent<TutorialManager>().SwitchState(TutorialManager.TutorialState.NONE);

				
				// The harvester can run without an attached implement.
				if(isMachineConnected || UserPrefs.currentMachineType==(int)MachineType.HARVESTER)
				{
							// performMachineAction runs for any machine type on switch-on; on
							// switch-off the harvester only clears RollBlade.isHarvesterTurnedOn
							// and other machines call stopMachineAction.
							if(switchMachineAction)
							{
								gameObject.GetComponent<UIButton>().normalSprite="tool-p";
								switchMachineAction=false;

								if(UserPrefs.currentMachineType==(int)MachineType.HARVESTER)
								{
									RollBlade.isHarvesterTurnedOn=true;
								}

							GameObject.FindWithTag("Player").GetComponent<Wheels4Control>().performMachineAction();
							}
							else if(!switchMachineAction)
							{
								gameObject.GetComponent<UIButton>().normalSprite="tool-up";
								switchMachineAction=true;

								if(UserPrefs.currentMachineType==(int)MachineType.HARVESTER)
								{
									RollBlade.isHarvesterTurnedOn=false;
								}
								else
								{
								GameObject.FindWithTag("Player").GetComponent<Wheels4Control>().stopMachineAction();
								}

							}
						
				}
				 
				
			}
			else
			
			if (gameObject.name.Equals ("okBtn"))
			{
				// currentField is 1-based, so field 3 reads Fields[2]; the event name embeds that
				// field's current activity type.
				GAManager.Instance.LogDesignEvent("Tutorial::"+DataManager.Instance.Fields[UserPrefs.currentField - 1].CurrentActivity.Type+"::Instruction1::Ok") ;
				TutorialManager tutorialManager=transform.root.GetComponent<TutorialManager>();
				tutorialManager.ShowHideTextPanel(false , ActivityType.SOW, false);
				
				if(!UserPrefs.isHarvestTutorialCompleted && UserPrefs.isHarvestActivity && !isHarvestTutorialShown)
				//this condition is for harvesting where we show the implement activation panel after the feild instruction panel
				//To check if to show the activate machine panel after the field activity panel hinding or not
					{
					// currentState is set straight to MAP so the VEHICLECONFIG switch starts from
					// that state.
					tutorialManager.currentState=TutorialManager.TutorialState.MAP;
						tutorialManager.SwitchState(TutorialManager.TutorialState.VEHICLECONFIG);
						isHarvestTutorialShown=true;
					}
			}
			else if(gameObject.name.Equals ("okAnimationBtn"))
			{
				GAManager.Instance.LogDesignEvent("Tutorial::"+DataManager.Instance.Fields[UserPrefs.currentField - 1].CurrentActivity.Type+"::Instruction2::Ok") ;
				TutorialManager tutorialManager=transform.root.GetComponent<TutorialManager>(); 
				tutorialManager.ShowHideScreenShotPanel(false ,  ActivityType.SOW);
			}
			else
			if (gameObject.name.Equals ("btn2x"))
			{
				
				otherCameraBtn.SetActive(true);
				// Viewport rects are screen fractions, so 2x draws a 0.6 by 0.6 window shifted
				// 0.08 past the left edge; orthographic size is half the visible height in world
				// units, 350 here against 150.2 for 1x.
				mapCamera.rect= new Rect(-0.08f, 0.23f, 0.6f, 0.6f);
				mapCamera.orthographicSize=350;
				
				// The enlarged 2x map pauses the game, and 1x or closing the map resumes it.
				Time.timeScale=0;
				
				this.gameObject.SetActive(false);
			}
			else
			if (gameObject.name.Equals ("btn1x"))
			{
				otherCameraBtn.SetActive(true);
				mapCamera.rect= new Rect(-0.08f, 0.38f, 0.35f, 0.35f);
				mapCamera.orthographicSize=150.2f;
				Time.timeScale=1;
				this.gameObject.SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// Called with true on press and false on release; drive buttons only set flags here and the
	/// btnForward LateUpdate turns them into input.
	/// </summary>
	void OnPress(bool isPressed)
	{
		if(GameManager.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY)
		{
		if(isPressed)
		{
			if (gameObject.name.Equals ("btnForward"))
			{	
				Steer.forward = true;
				isForwardPressed= true;
			}
			else 
			if (gameObject.name.Equals ("btnBackward"))
			{	Steer.back = true;
				isBackPressed= true;
			}
			else
			if (gameObject.name.Equals ("btnSteerLeft"))
			{
				isLeftPressed=true;
			}else
			if (gameObject.name.Equals ("btnSteerRight"))
			{
				isRightPressed=true;
			}
			
			
		}
		else
		{
			if (gameObject.name.Equals ("btnForward"))
			{	
				Steer.forward = false;
				isForwardPressed= false;
			}
			else if (gameObject.name.Equals ("btnBackward"))
			{	
				Steer.back = false;
				isBackPressed= false;
			}
			else
			if (gameObject.name.Equals ("btnSteerLeft"))
			{
				isLeftPressed=false;
			}
			else
			if (gameObject.name.Equals ("btnSteerRight"))
			{
				isRightPressed=false;
			}
		}
		}
	}
	/// <summary>
	/// Toggles on the static isTractor: the chosen vehicle gets the Player tag and a non-kinematic
	/// rigidbody, the other is tagged MainBase and made kinematic, and the EmptyBody tags swap with
	/// them.
	/// </summary>
	public void SwithPlayer(bool ignoreMapSwitching) {
		if(isTractor)
		{
			isTractor=false;
			UserPrefs.isTractorSelected=isTractor;
			
			GameManager.Instance.ChangeState(GameManager.SoundState.HARVESTORSTARTSOUND);
			
			tractor.gameObject.tag="MainBase";
			
			GameObject.Find("EmptyBody1").tag="Untagged";
			GameObject.Find("EmptyBody").tag="EmptyBody";
			harvestor.gameObject.tag="Player";
			UserPrefs.currentMachineType=(int)MachineType.HARVESTER;
			tractor.gameObject.rigidbody.isKinematic=true;
			harvestor.rigidbody.isKinematic=false;
			
			transform.root.GetComponent<HudManager>().setDamage();
			HudManager.isOutofFuelShown =false; 
			if(machineActionBtn!=null)
			{
				if(RollBlade.isHarvesterTurnedOn)
				{
					machineActionBtn.normalSprite="tool-p";
				}
				else
				{
					machineActionBtn.normalSprite="tool-up";
				}
			}
			// Connect and disconnect are hidden for the harvester; the tractor branch re-shows
			// disconnect only while an implement is attached.
			transform.root.GetComponent<HudManager>().HideConnectButton();
			transform.root.GetComponent<HudManager>().HideDisconnectButton();

		}
		else
		{
			isTractor=true;
			UserPrefs.isTractorSelected=isTractor;
			
			GameManager.Instance.ChangeState(GameManager.SoundState.TRACTORSTARTSOUND);
			tractor.gameObject.tag="Player";
			
			
			GameObject.Find("EmptyBody1").tag="EmptyBody";
			UserPrefs.currentMachineType=(int)MachineType.TRACTOR;
			GameObject.Find("EmptyBody").tag="Untagged";
			harvestor.gameObject.tag="MainBase";
			
			harvestor.rigidbody.isKinematic=true;
			tractor.rigidbody.isKinematic=false;
			
			GameObject.FindGameObjectWithTag("Hud").GetComponent<HudManager>().setDamage();
			HudManager.isOutofFuelShown =false;
			if(machineActionBtn!=null)
			{
				if(EffectOnMachine.isMachineActivated)
				{
					machineActionBtn.normalSprite="tool-p";
				}
				else
				{
					machineActionBtn.normalSprite="tool-up";
				}
			}
			if(isMachineConnected )
			{
				transform.root.GetComponent<HudManager>().ShowDisconnectButton();
			}
		}
		
		// Start passes true, clicks pass false; the MapCamera handler is switched only if that
		// object is found, while both indicators must exist.
		if(!ignoreMapSwitching)
		{
			GameObject.Find("PlayerIndicator").GetComponent<MapHandler>().SwitchToSecondaryTarget();
			GameObject.Find("VehicleIndicator").GetComponent<MapHandler>().SwitchToSecondaryTarget();
			GameObject mapCamera=GameObject.Find("MapCamera");
			if(mapCamera !=null)
			{
				mapCamera.GetComponent<MapHandler>().SwitchToSecondaryTarget();
			}
		}
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>().changePlayer();
		
		// This lookup must follow the retagging above, or it would return the vehicle just left.
		car = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>() ;
		
		
	}
}
