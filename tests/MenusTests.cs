/*
 * Drives the menu scenes through text commands and checks what the screen and the shared game
 * state show afterwards. Run sends commands such as clicks, frame steps and key presses, and
 * returns a status string naming the state, the previous main menu, the level and the time scale.
 * Text, Obj and Get find UI objects by their hierarchy path. The tests read and write the static
 * stores that the menus share: Data, UserPrefs, ConfirmationDailogStatus and
 * SellEquipmentListener.
 */
using System;
using UnityEngine;
using Xunit;
using static GameManager.GameState;

public class MenusTests : GameTest
{
    [Fact]
    public void DashboardRowsShowEachField()
    {
        Assert.Equal("FIELD 1", Text("field1/name"));
        // Field 1 is Data.Fields[0], so field names are one-based and field indexes are
        // zero-based.
        Assert.Equal("DEAD", Text("field1/state"));
        Assert.Equal("CULTIVATE", Text("field1/nextActivity"));
        Assert.Equal("LOCKED", Text("field3/state"));
        // A locked field shows its price as five digits, zero-padded and with a thousands comma.
        Assert.Equal("02,500", Text("field3/price"));
        Assert.False(Obj("field4").activeSelf);
        Assert.Equal(UIButtonColor.State.Disabled, Get<UIButton>("Dashboard/btnSell").state);
        // The collider is checked as well as the colour state because an NGUI widget only receives
        // clicks through its collider.
        Assert.False(Obj("Dashboard/btnSell").collider.enabled);
    }

    [Fact]
    public void RunningTimedActivityDisablesItsRowAndCountsDown()
    {
        // The first field runs the activity at index 2, and its start time is set 120 seconds in
        // the past.
        Data.Fields[0].CurrentActivity = Data.Activities[2];
        Data.Fields[0].CurrentActivityStartTime = DateTime.Now.AddSeconds(-120);
        // Stock in the second silo is what enables the dashboard sell button checked at the end.
        Data.Silos[1].Quantity = 10;
        // A single frame is enough for the dashboard to rebuild its rows from Data.
        Run("frames 1");
        Assert.Equal("SPRAY PESTICIDES", Text("field1/nextActivity"));
        Assert.Equal(UIButtonColor.State.Disabled, Get<UIButton>("field1").state);
        Assert.False(Obj("field1").collider.enabled);
        Assert.Equal("03:00", Text("field1/time"));
        // Game.Run is called directly here so that the error reply from the disabled row can be
        // checked.
        Assert.StartsWith("error", Game.Run("click field1"));
        // Field 2's harvest started long ago: its timed activity is over and the row is usable.
        Assert.True(Obj("field2").collider.enabled);
        Assert.Equal("", Text("field2/time"));
        Assert.True(Obj("Dashboard/btnSell").collider.enabled);
    }

    [Fact]
    public void DashboardButtonsOpenMenusAndUnlockedFieldStartsFarm()
    {
        Assert.Equal("state=BANKMENU previousMain=DASHBOARD level=MenusScene timeScale=1", Run("click bankBtn"));
        Run("click BankMenu/backBtn", "click shopBtn");
        Assert.Equal(SHOPMENU, State);
        Run("click ShopMenu/backBtn", "click optionsBtn");
        Assert.Equal(OPTIONSMENU, State);
        Run("click OptionsMenu/backBtn");
        // Field 2 is unlocked and its next activity is a harvest, so clicking it loads FarmScene
        // and records the field number and activity flags in UserPrefs.
        Assert.Equal("state=GAMEPLAY previousMain=DASHBOARD level=FarmScene timeScale=1", Run("click field2"));
        Assert.Equal(2, UserPrefs.currentField);
        Assert.True(UserPrefs.isHarvestActivity);
        Assert.False(UserPrefs.isSellingActivity);
    }

    [Fact]
    public void LockedFieldAsksToBuyItAndBackShowsMenuBefore()
    {
        Run("click field3");
        Assert.Equal(CONFIRMPURCHASEMENU, State);
        // The item id is 2 because field3 is Data.Fields[2].
        Assert.Equal(2, ConfirmationDailogStatus.idOfItem);
        Assert.Equal(ConfirmationDailogStatus.PurchaseType.FIELD, ConfirmationDailogStatus.purchaseType);
        Run("click btnBack");
        Assert.True(Obj("MainMenu").activeSelf);
        Assert.False(Obj("Dashboard").activeSelf);
    }

    [Fact]
    public void BankCreditsCoinsOnlyWhenStoreAnswersPaid()
    {
        // The first buy2 reaches a store that has not answered paid, so no coins are added.
        Run("click shopBtn", "click btnBuyCoins", "click buy2");
        Assert.Equal(0, UserPrefs.totalCoins);
        Store.AnswerPaidForTests(true);
        Run("click buy2");
        Assert.Equal(5000, UserPrefs.totalCoins);
        // Back from the bank returns to the shop because the bank was opened from there.
        Run("click BankMenu/backBtn");
        Assert.Equal(SHOPMENU, State);
    }

    [Fact]
    public void ShopShowsNextColourAndBuysAndEquipsIt()
    {
        // The shop opens on the first tractor colour, and btnNext moves it to the second.
        Run("click shopBtn", "click btnNext");
        Assert.Equal("Tractor-02", Get<UISprite>("vehicleSprite").spriteName);
        Assert.Equal("12000", Text("vehiclePrice"));
        Assert.Equal("36", Text("vehicleMaxspeed"));
        Assert.True(Obj("btnBuy").activeSelf);
        Assert.False(Obj("btnEquip").activeSelf);
        Run("click btnBuy");
        Assert.Equal(CONFIRMPURCHASEMENU, State);
        Assert.Equal(ConfirmationDailogStatus.PurchaseType.VEHICLE, ConfirmationDailogStatus.purchaseType);
        Assert.Equal(5, ConfirmationDailogStatus.idOfItem);
        Assert.Equal(12000f, ConfirmationDailogStatus.price);
        // The purchase is made by calling the shop directly instead of going through the
        // confirmation dialog.
        Get<ShopMenuStatus>("ShopMenu").BuyCurrentVehicle();
        // The row index is the vehicle type and the column index is the colour, so this is tractor
        // colour 1. Buying also equips it.
        Assert.True(UserPrefs.unlockedVehicles[0][1]);
        Assert.Equal(1, UserPrefs.selectedVehicles[0]);
        Assert.Equal("Tractor-02", Get<Renderer>("tractorModel").material.mainTexture.name);
        Run("click btnPrevious", "click btnEquip");
        Assert.Equal(0, UserPrefs.selectedVehicles[0]);
    }

    [Fact]
    public void ShopStopsAtTheEndsOfTypesAndColours()
    {
        // Pressing previous at the first type and the first colour leaves the display unchanged.
        Run("click shopBtn", "click btnPreviousMachine", "click btnPrevious");
        Assert.Equal("TRACTOR", Text("vehicleType"));
        Assert.Equal("Tractor-01", Get<UISprite>("vehicleSprite").spriteName);
        // The third btnNext cannot pass Tractor-03, and btnPreviousMachine stays on the tractor,
        // so the price sent to the dialog is the third colour's 16000.
        Run("click btnNext", "click btnNext", "click btnNext", "click btnPreviousMachine", "click btnBuy");
        Assert.Equal("Tractor-03", Get<UISprite>("vehicleSprite").spriteName);
        Assert.Equal(16000f, ConfirmationDailogStatus.price);
        // After six steps forward the display shows the cultivator, whose sprite name carries no
        // colour suffix.
        for (int step = 0; step < 6; step++) Run("click btnNextMachine");
        Assert.Equal("CULTIVATOR", Text("vehicleType"));
        Assert.Equal("cultivator", Get<UISprite>("vehicleSprite").spriteName);
        Assert.Equal("1500", Text("vehiclePrice"));
    }

    [Fact]
    public void ShopSellsOnlyOwnedVariantThatIsNeitherEquippedNorLast()
    {
        // The player owns colours 0 and 2, and colour 0 is equipped.
        UserPrefs.unlockedVehicles[0] = new[] { true, false, true };
        Run("click shopBtn");
        // On the equipped colour both Equip and Sell are disabled.
        Assert.Equal(UIButtonColor.State.Disabled, Get<UIButton>("btnEquip").state);
        Assert.False(Obj("ShopMenu/btnSell").collider.enabled);
        // Colour 1 is not owned, so Sell stays off.
        Run("click btnNext");
        Assert.False(Obj("ShopMenu/btnSell").collider.enabled);
        // Colour 2 is owned and not equipped, so Sell opens the sell dialog for it.
        Run("click btnNext", "click ShopMenu/btnSell");
        Assert.Equal(SELLEQUIPMENTMENU, State);
        Assert.Equal(5, SellEquipmentListener.idOfMachine);
        Get<ShopMenuStatus>("ShopMenu").SellCurrentVehicle();
        Assert.False(UserPrefs.unlockedVehicles[0][2]);
        Assert.True(Obj("btnBuy").activeSelf);
        // The last variant owned stays unsellable even when another one is equipped.
        UserPrefs.selectedVehicles[0] = 2;
        // Two clicks back lead to colour 0, which is now the only colour owned.
        Run("click btnPrevious", "click btnPrevious");
        Assert.Equal(UIButtonColor.State.Normal, Get<UIButton>("btnEquip").state);
        Assert.False(Obj("ShopMenu/btnSell").collider.enabled);
    }

    [Fact]
    public void EquipTakesTheVariantShownAfterTypeChangesAndEnds()
    {
        UserPrefs.unlockedVehicles[0] = new[] { true, true, true };
        UserPrefs.selectedVehicles[0] = 1;
        // The shop opens on the equipped colour 1, and one previous click equips colour 0.
        Run("click shopBtn", "click btnPrevious", "click btnEquip");
        Assert.Equal(0, UserPrefs.selectedVehicles[0]);
        // After a round trip through the machine types, the shown colour is 0 again, so Equip
        // selects 0 and not the colour equipped before.
        Run("click btnNext", "click btnEquip", "click btnNextMachine", "click btnPreviousMachine", "click btnEquip");
        Assert.Equal(0, UserPrefs.selectedVehicles[0]);
        // Extra next clicks stop at colour 2.
        Run("click btnNext", "click btnNext", "click btnNext", "click btnEquip");
        Assert.Equal(2, UserPrefs.selectedVehicles[0]);
    }

    [Fact]
    public void OptionsFromDashboardOpenSettingsAndQuitGoesBack()
    {
        // Each pair of clicks reopens Options and then picks one of its entries.
        Run("click optionsBtn", "click settingsBtn");
        Assert.Equal(LEVELSETTINGS, State);
        Run("click optionsBtn", "click pricesBtn");
        Assert.Equal(PRICESMENU, State);
        Run("click optionsBtn", "click quitBtn");
        Assert.Equal(DASHBOARD, State);
    }

    [Fact]
    public void SeedSetsCurrentFieldsCropAndReturnsWhileBackDoesNothing()
    {
        // The SeedMenu back button has no effect while the shop is showing.
        Run("click shopBtn", "click SeedMenu/backBtn");
        Assert.Equal(SHOPMENU, State);
        // Choosing a seed writes the crop to the first field, Data.Fields[0], and returns to the
        // dashboard.
        Run("click btnCanola");
        Assert.Equal(PublicENUMS.CropsType.CANOLA, Data.Fields[0].CropType);
        Assert.Equal(DASHBOARD, State);
    }

    [Fact]
    public void XpLabelCountsOneStepFrameToNewTotal()
    {
        Assert.Equal("00000", Text("xpLabel"));
        UserPrefs.totalXp = 3;
        // After two frames the label reads 00001, and after four it reads 00003, so the count
        // climbs one step at a time.
        Run("frames 2");
        Assert.Equal("00001", Text("xpLabel"));
        Run("frames 2");
        Assert.Equal("00003", Text("xpLabel"));
        // A drop while a count is running ends at the new total.
        UserPrefs.totalXp = 100;
        Run("frames 2");
        UserPrefs.totalXp = 50;
        Run("frames 60");
        Assert.Equal("00050", Text("xpLabel"));
    }

    [Fact]
    public void VehicleMenuSlidesInAndEscapeOpensLevelSelection()
    {
        Run("frames 150");
        // After 150 frames the panel has reached y = 345, checked to two decimal places.
        Assert.Equal(345f, Obj("vehiclePanel").transform.localPosition.y, 2);
        Run("key Escape");
        // Escape removes every object tagged panel and creates an instance of the LevelSelection
        // prefab.
        Assert.Null(GameObject.FindWithTag("panel"));
        Assert.NotNull(GameObject.Find("LevelSelection(Clone)"));
    }

    [Fact]
    public void CameraAndArrowLoopBetweenTheirPoints()
    {
        Run("frames 25");
        // At 25 frames the arrow is near y 60, and at 50 frames it is back near 40.
        Assert.InRange(Obj("tutorialArrow").transform.localPosition.y, 59f, 60f);
        Run("frames 25");
        Assert.InRange(Obj("tutorialArrow").transform.localPosition.y, 40f, 41f);
        // After 3000 frames the camera is near x 29–30 on its loop.
        Run("frames 3000");
        Assert.InRange(Obj("MenuCamera").transform.position.x, 29f, 30f);
    }
}
