/*
 * Follows grain from field to sale: the harvester cutting crops, pouring into the trailer at the
 * pipe trigger, silos filling the trailer while selling, the selling place emptying it, and
 * GrainsManager's conversions between the grain mesh's y scale and an amount. Trigger contacts are
 * faked with enter, stay and exit lines naming a collider and a trigger. Trailer looks up the
 * GrainsManager again on each use.
 */
using PublicENUMS;
using UnityEngine;
using Xunit;

public class GrainTests : GameTest
{
    static AudioSource Sound => GameManager.Instance.GetComponent<AudioSource>();
    GrainsManager Trailer => Get<GrainsManager>("Trailer");

    [Fact]
    public void HarvestCutsCropsFillsHarvesterAndClearedFieldCreditsSilo()
    {
        Farm(2);
        Run("click btnSwitchVehicle", "click btnActivateMachine", "press btnForward", "frames 5");
        // Four crops give 080%, 20 points each.
        for (int crop = 1; crop <= 4; crop++) Run("enter CornCrop" + crop + " Blade");
        Assert.Equal("080%", Text("progressLabel"));
        // With 60 in the trailer, the fifth crop fills the harvester; silo 0 ends at 60 and
        // Fields[1], the field2 just farmed, moves on to cultivate with sow next.
        Trailer.carringAmount = 60;
        Run("enter CornCrop5 Blade", "frames 1");
        Assert.True(RollBlade.isMachineFull);
        Assert.True(UserPrefs.isHarvestTutorialCompleted);
        Assert.Equal(60f, Data.Silos[0].Quantity);
        Assert.Equal(ActivityType.CULTIVATE, Data.Fields[1].CurrentActivity.Type);
        Assert.Equal(ActivityType.SOW, Data.Fields[1].NextActivity.Type);
        Assert.Equal("state=DASHBOARD previousMain=GAMEPLAY level=MenusScene timeScale=1", Run(""));
    }

    [Fact]
    public void BladesCutOnlyWhenTurnedOnAndMovingForward()
    {
        Farm(2);
        // Crops count only when the harvester is on and driven forward: switching alone, turning
        // on while still and reversing all leave 0.
        Run("click btnSwitchVehicle", "enter CornCrop1 Blade");
        Assert.Equal(0f, RollBlade.cropsDestroyed);
        Run("click btnActivateMachine", "enter CornCrop1 Blade");
        Assert.Equal(0f, RollBlade.cropsDestroyed);
        Run("press btnBackward", "frames 5", "enter CornCrop1 Blade");
        Assert.Equal(0f, RollBlade.cropsDestroyed);
        Run("release btnBackward", "press btnForward", "frames 5", "enter CornCrop1 Blade");
        Assert.Equal(1f, RollBlade.cropsDestroyed);
        Assert.True(Get<ParticleSystem>("Blade").enableEmission);
        // A parked harvester stands still.
        Run("click btnSwitchVehicle", "frames 1", "enter CornCrop2 Blade");
        Assert.Equal(1f, RollBlade.cropsDestroyed);
    }

    [Fact]
    public void HarvesterPoursIntoTrailerAndCreditsTwentyACropOnExit()
    {
        Farm(2);
        // Twenty crops wait in the harvester; entering the pipe trigger starts the pipe turning.
        RollBlade.cropsDestroyed = 20;
        Run("enter Liftable_Back PipeTrigger");
        Assert.True(Get<RotatePanel>("Pipe").enabled);
        // 45 stays pour all of them out, raise the level above initialLevel and give the trailer
        // wheat.
        Run("stay Liftable_Back PipeTrigger 45");
        Assert.Equal(0f, RollBlade.cropsDestroyed);
        Assert.True(Obj("Grains").renderer.enabled);
        Assert.True(Obj("Grains").transform.localScale.y > Trailer.initialLevel);
        Assert.Equal(CropsType.WHEAT, Trailer.carringCrop);
        // On exit the 20 crops are credited at 20 each, so 400, and the pipe turns back.
        Run("exit Liftable_Back PipeTrigger");
        Assert.Equal(400f, Trailer.carringAmount);
        Assert.False(Get<RotatePanel>("Pipe").enabled);
        Assert.False(Obj("HarvesterParkingIndicator").activeSelf);
    }

    [Fact]
    public void FullTrailerStopsAtItsCapacityAndLeavesTheRestInTheHarvester()
    {
        Farm(2);
        RollBlade.cropsDestroyed = 20;
        // The trailer holds 990 of 1000, so only 10 more fit: 10 / 20 = 0.5 of a crop leaves the
        // harvester, which keeps 19.5.
        Trailer.carringAmount = 990;
        Run("enter Liftable_Back PipeTrigger", "stay Liftable_Back PipeTrigger 10", "exit Liftable_Back PipeTrigger");
        Assert.Equal(19.5f, RollBlade.cropsDestroyed);
        Assert.Equal(1000f, Trailer.carringAmount);
    }

    [Fact]
    public void SiloFillsTrailerAfterFourSecondsAndNotWithAnotherCrop()
    {
        // The label shows silo 0's 100 as four digits while the trailer is at the wheat silo.
        Data.Silos[0].Quantity = 100;
        Data.Silos[1].Quantity = 500;
        Run("click Dashboard/btnSell", "enter Liftable_Back WHEATSilo");
        Assert.Equal("0100", Text("progressLabel"));
        Assert.Equal("GRAINSOUND", Sound.clip.name);
        // No grain shows during the first 190 stays; it appears only after 30 more.
        Run("stay Liftable_Back WHEATSilo 190");
        Assert.False(Obj("Grains").renderer.enabled);
        Run("stay Liftable_Back WHEATSilo 30");
        Assert.True(Obj("Grains").renderer.enabled);
        // All 100 are taken out and the label drops to 0000; exit moves them into the trailer and
        // empties silo 0.
        Assert.Equal(100f, Get<SiloManager>("WHEATSilo").siloTakenOutGrainsQuantity);
        Assert.Equal("0000", Text("progressLabel"));
        Run("exit Liftable_Back WHEATSilo");
        Assert.Equal(100f, Trailer.carringAmount);
        Assert.Equal(0f, Data.Silos[0].Quantity);
        float level = Obj("Grains").transform.localScale.y;
        // The canola silo does not pour into a trailer carrying wheat, so crop, particles and
        // level stay as they were.
        Run("enter Liftable_Back CANOLASilo", "stay Liftable_Back CANOLASilo 250");
        Assert.Equal(CropsType.WHEAT, Trailer.carringCrop);
        Assert.False(Get<ParticleSystem>("CANOLASilo").enableEmission);
        Assert.Equal(level, Obj("Grains").transform.localScale.y);
    }

    [Fact]
    public void SellingPlaceOpensTailgateAndEmptiesTrailer()
    {
        Data.Silos[0].Quantity = 500;
        Run("click Dashboard/btnSell");
        // The trailer is given a little grain and an amount of 52 directly, with no silo visit.
        Trailer.FillGrains(0.003f);
        Trailer.EnableMeshRenderer();
        Trailer.SetCarringAmount(52);
        Run("enter Liftable_Back SellingPlace");
        Assert.True(Get<RotatePanel>("TailgateLeft").enabled);
        Assert.True(Get<ParticleSystem>("TrailerParticles").enableEmission);
        Assert.True(Sound.isPlaying);
        // Two stays lower the level; six in all empty the trailer, hide the grain and stop the
        // sound.
        Run("stay Liftable_Back SellingPlace 2");
        Assert.True(Obj("Grains").transform.localScale.y < 0.013f);
        Run("stay Liftable_Back SellingPlace 4");
        Assert.True(Trailer.isEmpty);
        Assert.False(Obj("Grains").renderer.enabled);
        Assert.False(Sound.isPlaying);
        Run("exit Liftable_Back SellingPlace");
        Assert.False(Get<RotatePanel>("TailgateLeft").enabled);
    }

    [Fact]
    public void GrainsManagerConvertsLevelAndAmount()
    {
        Farm(2);
        Transform grains = Obj("Grains").transform;
        // At a y scale of 0.125, SetCarringAmount with no argument reads 500 from the level.
        grains.localScale = new Vector3(1, 0.125f, 1);
        Trailer.SetCarringAmount();
        Assert.Equal(500f, Trailer.carringAmount);
        grains.localScale = new Vector3(1, 0.1f, 1);
        // At 0.1 the reduced amount is expected to be 300, and CalculateGrainsQuantity(0.1) 400.
        Assert.Equal(300f, Trailer.GetReducedCarringAmout(), 2);
        Assert.Equal(400f, Trailer.CalculateGrainsQuantity(0.1f), 2);
        // With 700 carried, 300 more reaches the 1000 capacity and 299 does not.
        Trailer.SetCarringAmount(700);
        Assert.True(Trailer.IsFull(300));
        Assert.False(Trailer.IsFull(299));
        // At initialLevel the reduced amount equals the 700 carried, and reading the level back
        // gives 0.
        grains.localScale = new Vector3(1, Trailer.initialLevel, 1);
        Assert.Equal(700f, Trailer.GetReducedCarringAmout());
        Trailer.SetCarringAmount();
        Assert.Equal(0f, Trailer.carringAmount);
    }

    [Fact]
    public void GrainLevelStopsAtItsBoundsAndFlagsFullOrEmpty()
    {
        Farm(2);
        Transform grains = Obj("Grains").transform;
        // Filling at finalLevel stays there and sets isFull; any emptying clears it.
        grains.localScale = new Vector3(1, Trailer.finalLevel, 1);
        Trailer.FillGrains(0.1f);
        Assert.True(Trailer.isFull);
        Assert.Equal(Trailer.finalLevel, grains.localScale.y);
        Trailer.EmptyGrains(0.1f);
        Assert.False(Trailer.isFull);
        // Emptying at initialLevel stays there and sets isEmpty.
        grains.localScale = new Vector3(1, Trailer.initialLevel, 1);
        Trailer.EmptyGrains(0.1f);
        Assert.True(Trailer.isEmpty);
        Assert.Equal(Trailer.initialLevel, grains.localScale.y);
    }
}
