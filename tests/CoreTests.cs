/*
 * Checks core game behaviour through the shared GameTest session: wheels turning by rpm, tutorial
 * states and their arrows, the rotating pipe, GameManager's state history and sounds, score and
 * achievement reports while signed out, and the GameManager singleton. Each case starts from a
 * cleared engine with every static restored, so no case depends on another. Most cases drive the
 * game with text lines such as click, press, enter and frames, then read objects back by name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static GameManager.GameState;
using static TutorialManager.TutorialState;

public class CoreTests : GameTest
{
    [Fact]
    public void FrontWheelsSpinByRpmAndVehicleGoesOnLevelComplete()
    {
        Farm(1);
        Run("press btnForward", "frames 2");
        Assert.Equal(1, Get<Wheels2Control>("Tractor").forward);
        float rpm = Get<WheelCollider>("WheelFL").rpm;
        Assert.True(rpm > 0f);
        // A wheel at rpm revolutions a minute turns rpm × 360 / 60 = rpm × 6 degrees a second, so
        // the expected x is that of one frame's turn of rpm × 6 × deltaTime degrees about x,
        // compared to four places.
        Assert.Equal(Quaternion.Euler(rpm * 6 * Time.deltaTime, 0, 0).x, Obj("WheelFL").transform.localRotation.x, 4);
        // Level complete removes the vehicle within one frame, so Find no longer sees it.
        GameManager.Instance.ChangeState(LEVELCOMPLETE);
        Run("frames 1");
        Assert.Null(GameObject.Find("Tractor"));
    }

    [Fact]
    public void BodyEnteringWithMachineConnectedStartsSprayTutorialOnce()
    {
        Farm(1);
        TutorialManager tutorial = Get<TutorialManager>("Hud");
        // Before the machine is connected, the trigger leaves the tutorial at NONE.
        Run("enter BodyT SprayTutorialTrigger");
        Assert.Equal(NONE, tutorial.currentState);
        Run("click btnConnectMachine", "enter BodyT SprayTutorialTrigger");
        Assert.Equal(VEHICLECONFIG, tutorial.currentState);
        Assert.True(Obj("arrowVEHICLECONFIG").activeSelf);
        // Once the spray step has been shown, a second entry does not start it again.
        tutorial.SwitchState(NONE);
        Run("enter BodyT SprayTutorialTrigger");
        Assert.Equal(NONE, tutorial.currentState);
    }

    [Fact]
    public void TutorialMovesOnlyToNextStateOrNone()
    {
        Farm(1);
        TutorialManager tutorial = Get<TutorialManager>("Hud");
        // From NONE, a jump straight to VEHICLECONFIG is refused and the state stays NONE.
        tutorial.SwitchState(VEHICLECONFIG);
        Assert.Equal(NONE, tutorial.currentState);
        tutorial.SwitchState(HARVESTVEHICLECONFIG);
        Assert.True(Obj("arrowHARVESTVEHICLECONFIG").activeSelf);
        // The show-controls button moves the tutorial on one step and hands the arrow over to the
        // new state.
        Run("click btnShowControls");
        Assert.Equal(HARVESTSWITCHVEHICLE, tutorial.currentState);
        Assert.False(Obj("arrowHARVESTVEHICLECONFIG").activeSelf);
        Assert.True(Obj("arrowHARVESTSWITCHVEHICLE").activeSelf);
        tutorial.SwitchState(NONE);
        Assert.False(Obj("arrowHARVESTSWITCHVEHICLE").activeSelf);
        tutorial.ShowInfoPanel("Harvester full");
        Assert.Equal("Harvester full", Text("info"));
        // 160 frames are enough for the info panel to hide itself.
        Run("frames 160");
        Assert.False(Obj("infoPanel").activeSelf);
    }

    [Fact]
    public void RotatePanelTurnsOnEnableAndBackOnDisable()
    {
        Farm(2);
        RotatePanel pipe = Get<RotatePanel>("Pipe");
        pipe.enabled = true;
        // After 30 frames the pipe has turned -90 degrees about y, whose quaternion has y =
        // sin(-45°) ≈ -0.7071.
        Run("frames 30");
        Assert.Equal(-0.7071f, pipe.transform.localRotation.y, 3);
        // Disabling turns it back; a w of 1 means no rotation is left.
        pipe.enabled = false;
        Run("frames 30");
        Assert.Equal(1f, pipe.transform.localRotation.w, 4);
    }

    [Fact]
    public void GameManagerRemembersPreviousAndPreviousMainStates()
    {
        GameManager game = GameManager.Instance;
        // Menus such as options, prices and bank change the previous state but not the previous
        // main state, while gameplay and the dashboard change both, so after DASHBOARD then
        // BANKMENU the previous main state is DASHBOARD.
        game.ChangeState(GAMEPLAY);
        game.ChangeState(OPTIONSMENU);
        game.ChangeState(PRICESMENU);
        Assert.Equal(OPTIONSMENU, game.GetPreviousGameState());
        Assert.Equal(GAMEPLAY, game.GetPreviousMainGameState());
        game.ChangeState(DASHBOARD);
        Assert.Equal(GAMEPLAY, game.GetPreviousMainGameState());
        game.ChangeState(BANKMENU);
        Assert.Equal(DASHBOARD, game.GetPreviousMainGameState());
    }

    [Fact]
    public void StopGrainsSoundStopsOnlyTheLoopingGrainSound()
    {
        GameManager game = GameManager.Instance;
        AudioSource sound = game.GetComponent<AudioSource>();
        // A stop-grains request leaves a button click sound playing; only the looping grain sound
        // is stopped by it.
        game.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        game.ChangeState(GameManager.SoundState.STOPGRAINSSOUND);
        Assert.True(sound.isPlaying);
        game.ChangeState(GameManager.SoundState.GRAINSOUND);
        Assert.True(sound.loop);
        game.ChangeState(GameManager.SoundState.STOPGRAINSSOUND);
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void PlayServicesDropReportsWhileSignedOutAndOpenTheUIs()
    {
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            PlayServicesManager.SubmitScore(10, PlayServicesManager.LEADERBOARD_ID_XP);
            PlayServicesManager.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_TUTORIAL_DONE);
            PlayServicesManager.ShowLeaderboard();
            PlayServicesManager.ShowAchievement();
        }
        finally
        {
            Console.SetError(error);
        }
        // Social.localUser starts signed out, so the report callbacks receive false and neither
        // callback's name is expected in the log, while both UIs are still asked for.
        Assert.DoesNotContain("OnSubmitScore", log.ToString());
        Assert.DoesNotContain("OnUnlockAC", log.ToString());
        Assert.Contains("leaderboard UI", log.ToString());
        Assert.Contains("achievements UI", log.ToString());
    }

    [Fact]
    public void SingletonFindsOrCreatesOneInstanceAndDestroysLaterDuplicate()
    {
        GameManager first = GameManager.Instance;
        Assert.Same(first, GameManager.Instance);
        GameManager duplicate = new GameObject("duplicate").AddComponent<GameManager>();
        Assert.True(duplicate == null);
        Assert.Same(first, GameManager.Instance);
        // The instance outlives a level load; only Host.Clear drops it, so the next access makes a
        // new one.
        Application.LoadLevel(Levels.Menus);
        Assert.Same(first, GameManager.Instance);
        Host.Clear();
        Assert.NotSame(first, GameManager.Instance);
    }
}
