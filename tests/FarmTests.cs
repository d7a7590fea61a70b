/*
 * Drives the farm level through its HUD: driving and steering by buttons or tilt, sliding panels
 * and the map, switching vehicles, connecting the machine, menus that pause, selling and quitting,
 * camera taps, fuel and damage. Most cases begin with Farm, which clicks a field on the dashboard,
 * then feed lines to the session and check objects, statics such as CarMain.steerValue2 and
 * UserPrefs, and GameManager's state.
 */
using PublicENUMS;
using UnityEngine;
using Xunit;
using static GameManager.GameState;

public class FarmTests : GameTest
{
    /// <summary>
    /// GameManager's AudioSource, whose clip name is checked to see which sound was started.
    /// </summary>
    static AudioSource Sound => GameManager.Instance.GetComponent<AudioSource>();

    [Fact]
    public void ButtonsDriveAndSteerTheCar()
    {
        Farm(1);
        Run("press btnForward", "frames 10");
        // Ten frames of forward are expected to carry the tractor past z = 1.
        Assert.True(Obj("Tractor").transform.position.z > 1f);
        Run("release btnForward", "press btnSteerLeft", "frames 3");
        // Three frames of left steering give -0.12, so 0.04 a frame; one frame after release it is
        // back at -0.02, a return of 0.1.
        Assert.Equal(-0.12f, CarMain.steerValue2, 4);
        Run("release btnSteerLeft", "frames 1");
        Assert.Equal(-0.02f, CarMain.steerValue2, 4);
        Run("press btnSteerRight", "frames 60");
        // Sixty more frames at 0.04 would reach -0.02 + 2.4 = 2.38 unchecked, so the value is held
        // near 1; the range lets it end up to one 0.04 step above 1.
        Assert.InRange(CarMain.steerValue2, 1f, 1.04f);
    }

    [Fact]
    public void TiltSteersOutsideItsDeadZoneAndOnlyInGameplay()
    {
        // Tilt mode is chosen before the level is built, and the level then hides the steering
        // buttons.
        UserPrefs.isTilt = true;
        Farm(1);
        Assert.False(Obj("btnSteerLeft").activeSelf);
        // A tilt of 0.05 lies inside the dead zone and gives no steering, while 0.3 gives 0.6.
        Run("tilt 0.05", "frames 1");
        Assert.Equal(0f, CarMain.steerValue2);
        Run("tilt 0.3", "frames 1");
        Assert.Equal(0.6f, CarMain.steerValue2, 4);
        // Opening options leaves gameplay, so a forward press no longer reaches Steer.
        Run("click btnOptions", "press btnForward");
        Assert.False(Steer.forward);
    }

    [Fact]
    public void HudPanelsSlideAndMapPausesAtTwiceSize()
    {
        Farm(1);
        // Thirty frames let the controls panel finish sliding up to y = 150 and back to 0, with
        // the show and hide buttons swapping each time.
        Run("click btnShowControls", "frames 30");
        Assert.Equal(150f, Obj("controlsPanel").transform.localPosition.y, 2);
        Assert.True(Obj("btnHideControls").activeSelf);
        Assert.False(Obj("btnShowControls").activeSelf);
        Run("click btnHideControls", "frames 30");
        Assert.Equal(0f, Obj("controlsPanel").transform.localPosition.y, 2);
        // While the map shows, moving the camera by touch is off.
        Run("click btnShowMap");
        Assert.True(Get<Camera>("MapCamera").enabled);
        Assert.False(CameraTouchMovement.moveCamera);
        // Twice size sets the map camera to 350 and pauses with timeScale 0; 1x resumes.
        Run("click btn2x");
        Assert.Equal(350f, Get<Camera>("MapCamera").orthographicSize);
        Assert.Equal(0f, Time.timeScale);
        Run("click btn1x");
        Assert.Equal(1f, Time.timeScale);
        // Closing the map at twice its size ends that pause too.
        Run("click btn2x", "click btnHideMap");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Get<Camera>("MapCamera").enabled);
        Assert.True(CameraTouchMovement.moveCamera);
    }

    [Fact]
    public void SwitchVehicleHandsPlayerToTheOther()
    {
        Farm(2);
        // Switching moves the Player tag to the harvester, parks the tractor by making its body
        // kinematic, starts the harvester sound, retargets the camera and map indicator, and hides
        // the connect button.
        Run("click btnSwitchVehicle");
        Assert.Equal("Player", Obj("Harvester").tag);
        Assert.Equal("Untagged", Obj("EmptyBody1").tag);
        Assert.Equal(5, UserPrefs.currentMachineType);
        Assert.True(Obj("Tractor").rigidbody.isKinematic);
        Assert.False(Obj("Harvester").rigidbody.isKinematic);
        Assert.Equal("HARVESTORSTARTSOUND", Sound.clip.name);
        Assert.Same(Obj("Harvester").transform, Get<SmoothFollow>("Main Camera").target);
        Assert.Same(Obj("Harvester").transform, Get<MapHandler>("PlayerIndicator").target);
        Assert.False(Obj("btnConnectMachine").activeSelf);
        Run("click btnSwitchVehicle");
        Assert.Equal("Player", Obj("Tractor").tag);
        Assert.Equal("Untagged", Obj("EmptyBody").tag);
        Assert.Equal(6, UserPrefs.currentMachineType);
        Assert.Same(Obj("Tractor").transform, Get<MapHandler>("PlayerIndicator").target);
        // A later visit to the farm level starts in the tractor again.
        Application.LoadLevel(Levels.Farm);
        Run("frames 1");
        Assert.Equal("Player", Obj("Tractor").tag);
        Assert.Equal("MainBase", Obj("Harvester").tag);
    }

    [Fact]
    public void ConnectActivateAndDisconnectTheMachine()
    {
        Farm(2);
        // Activating without a connected machine changes nothing.
        Run("click btnActivateMachine");
        Assert.False(EffectOnMachine.isMachineActivated);
        Run("click btnConnectMachine");
        // Connecting parents the trailer to the tractor; disconnecting later clears that parent.
        Assert.Same(Obj("Tractor").transform, Obj("Trailer").transform.parent);
        Assert.True(Obj("btnDisconnectMachine").activeSelf);
        Run("click btnActivateMachine");
        Assert.True(EffectOnMachine.isMachineActivated);
        // The button's sprite follows the machine: tool-p while it is on, tool-up while it is off.
        Assert.Equal("tool-p", Get<UIButton>("btnActivateMachine").normalSprite);
        Run("click btnActivateMachine");
        Assert.False(EffectOnMachine.isMachineActivated);
        Assert.Equal("tool-up", Get<UIButton>("btnActivateMachine").normalSprite);
        Run("click btnDisconnectMachine");
        Assert.Null(Obj("Trailer").transform.parent);
        Assert.True(Obj("btnConnectMachine").activeSelf);
        // In the harvester the same button turns the blades on.
        Run("click btnSwitchVehicle", "click btnActivateMachine");
        Assert.True(RollBlade.isHarvesterTurnedOn);
    }

    [Fact]
    public void HudShopAndOptionsPauseAndOkClosesTutorialPanels()
    {
        Farm(2);
        // The shop and options menus pause with timeScale 0; continue restores 1.
        Run("click btnShop");
        Assert.Equal(SHOPMENU, State);
        Assert.Equal(0f, Time.timeScale);
        Run("click ShopMenu/backBtn", "click btnOptions");
        Assert.Equal(OPTIONSMENU, State);
        Run("click continueBtn");
        Assert.Equal(1f, Time.timeScale);
        TutorialManager tutorial = Get<TutorialManager>("Hud");
        // Closing the harvest text panel with ok starts the tutorial at VEHICLECONFIG and shows
        // its arrow.
        tutorial.ShowHideTextPanel(true, ActivityType.HARVEST, false);
        Assert.Equal("Turn the blades on and drive through the crop", Text("textPanel/text"));
        Run("click okBtn");
        Assert.False(Obj("textPanel").activeSelf);
        Assert.Equal(TutorialManager.TutorialState.VEHICLECONFIG, tutorial.currentState);
        Assert.True(Obj("arrowVEHICLECONFIG").activeSelf);
        tutorial.ShowHideScreenShotPanel(true, ActivityType.HARVEST);
        Assert.Equal("harvest-shot", Get<UISprite>("picture").spriteName);
        Run("click okAnimationBtn");
        Assert.False(Obj("screenShotPanel").activeSelf);
    }

    [Fact]
    public void OptionsQuitFromGameplayAsksAndWhileSellingStoresTrailersGrain()
    {
        // Quitting from options during ordinary gameplay asks first, which gives QUITGAME.
        Farm(1);
        Run("click btnOptions", "click quitBtn");
        Assert.Equal(QUITGAME, State);

        // A second run starts from a cleared engine with 100 in silo 0 and goes into selling from
        // the dashboard.
        Host.Clear();
        Data.Silos[0].Quantity = 100;
        new Session().Run("click Dashboard/btnSell");
        Assert.True(UserPrefs.isSellingActivity);
        GrainsManager trailer = Get<GrainsManager>("Trailer");
        trailer.carringCrop = CropsType.WHEAT;
        trailer.carringAmount = 40;
        // Backing out of options while selling shows the arrow to the selling place.
        Run("click btnOptions", "click OptionsMenu/backBtn");
        Assert.True(Obj("sellingPlaceMapArrow").activeSelf);
        // Quitting while selling puts the trailer's 40 wheat back into silo 0 (100 + 40 = 140),
        // marks the sell tutorial done and returns to the dashboard at normal speed.
        Run("click btnOptions", "click OptionsMenu/quitBtn");
        Assert.Equal(140f, Data.Silos[0].Quantity);
        Assert.True(UserPrefs.isSellTutorialCompleted);
        Assert.Equal("state=DASHBOARD previousMain=GAMEPLAY level=MenusScene timeScale=1", Run(""));
    }

    [Fact]
    public void DoubleTapInTheMiddleTogglesCameraAndCultivationShowsProgress()
    {
        Farm(1);
        // Two taps near the left edge set camera control 1; two in the middle of the 1280 × 720
        // screen set 5, after which the camera sits at height 10.
        Run("tap 10 360", "tap 10 360");
        Assert.Equal(1, UserPrefs.currentCameraControl);
        Run("tap 640 360", "tap 640 360");
        Assert.Equal(5, UserPrefs.currentCameraControl);
        Run("frames 1");
        Assert.Equal(10f, Obj("Main Camera").transform.position.y, 2);
        // Cultivating before the machine is on adds nothing; once it is on, two boxes give 040%,
        // so 20 points each.
        Run("enter Box1 Cultivator");
        Assert.Equal("000%", Text("progressLabel"));
        EffectOnMachine.isMachineActivated = true;
        Run("enter Box2 Cultivator", "enter Box3 Cultivator");
        Assert.Equal("040%", Text("progressLabel"));
    }

    [Fact]
    public void FuelOpensOutOfFuelOnceAndStopsDrainingWhenEmpty()
    {
        Farm(1);
        Assert.Equal("100%", Text("fuelLabel"));
        PlayerMachineBO tractor = Data.GetPlayerMachineByType(MachineType.TRACTOR);
        // At 0.15 fuel the game stays in gameplay; below zero it opens the out-of-fuel menu, shows
        // 000 and parks the tractor.
        tractor.CurrentFuel = 0.15f;
        Run("frames 1");
        Assert.Equal(GAMEPLAY, State);
        tractor.CurrentFuel = -1f;
        Run("frames 1");
        Assert.Equal(OUTOFFUELMENU, State);
        Assert.Equal("000", Text("fuelLabel"));
        Assert.True(Obj("Tractor").rigidbody.isKinematic);
        // Back in gameplay the menu does not open again and the fuel stays at -1, so draining
        // stops once the tank is empty.
        GameManager.Instance.ChangeState(GAMEPLAY);
        Run("frames 1");
        Assert.Equal(GAMEPLAY, State);
        Assert.Equal(-1f, tractor.CurrentFuel);
    }

    [Fact]
    public void DamageFillsTheBarAndOpensRepairPastNinetyNinePercent()
    {
        Farm(1);
        PlayerMachineBO tractor = Data.GetPlayerMachineByType(MachineType.TRACTOR);
        // Health 50 fills half the bar; health 0 fills it all, opens the repair menu and pauses
        // the game.
        tractor.CurrentHealth = 50;
        Get<HudManager>("Hud").setDamage();
        Assert.Equal(0.5f, Get<UISprite>("damageBar").fillAmount);
        Assert.Equal(GAMEPLAY, State);
        tractor.CurrentHealth = 0;
        Get<HudManager>("Hud").setDamage();
        Assert.Equal(1f, Get<UISprite>("damageBar").fillAmount);
        Assert.Equal(DAMAGEREPAIRMENU, State);
        Assert.Equal(0f, Time.timeScale);
        Get<HudManager>("Hud").enableWarning();
        Assert.True(Obj("warning").activeSelf);
    }
}
