// The host's part that a Unity level file holds: the objects of the menus level and the farm
// level, named and tagged as the scripts look them up, with the real scripts on them and their
// inspector fields set. No game logic lives here.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds one level's object tree per Build call; each build uses a fresh instance, and every
/// object without a parent is held in roots until the whole tree and its inspector fields are set.
/// </summary>
public class Levels
{
    /// <summary>
    /// Build compares Application.loadedLevelName with Farm only, so this name and any other name
    /// both lead to BuildMenus.
    /// </summary>
    public const string Menus = "MenusScene";
    public const string Farm = "FarmScene";

    /// <summary>
    /// Top-level objects in creation order; each is created inactive and switched on only at the
    /// end of Build.
    /// </summary>
    readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>Builds the named level; its objects wake up together at the end, as on a level load.</summary>
    public static void Build(string level)
    {
        // A new instance per call keeps roots limited to this level's objects.
        Levels levels = new Levels();
        // Any level name other than Farm builds the menus level.
        if (level == Farm) levels.BuildFarm(); else levels.BuildMenus();
        // Roots are activated one by one in creation order, after every reference between objects
        // is already assigned. In the menus level that order is MenusRoot, ShopMenu, MenuCamera,
        // cameraPoint1 to cameraPoint3, VehicleMenu, then VehicleManager.
        foreach (GameObject root in levels.roots) root.SetActive(true);
    }

    /// <summary>
    /// Creates a named object under parent, or as a new root when parent is null; tag may be null.
    /// The active flag is used only for children, because a root is always created inactive.
    /// </summary>
    GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        if (parent == null)
        {
            // Keeping the root inactive means components added to it or its children wake only
            // once Build activates the root, after their fields are set.
            gameObject.SetActive(false);
            roots.Add(gameObject);
        }
        else
        {
            // The child takes its own active flag. With false it stays hidden even after its root
            // is activated, as with arrows, warning and the hide buttons.
            gameObject.transform.parent = parent.transform;
            gameObject.SetActive(active);
        }
        return gameObject;
    }

    /// <summary>
    /// Position is local to the parent, or the world position for a root. For example, Blade at
    /// (0,0,4) sits 4 units ahead of Header. Through this overload a child is always created
    /// active.
    /// </summary>
    GameObject Obj(string name, Vector3 position, GameObject parent = null, string tag = null)
    {
        GameObject gameObject = Obj(name, parent, tag);
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    /// <summary>
    /// Label and Sprite create an active child holding just that one NGUI component.
    /// </summary>
    UILabel Label(string name, GameObject parent) => Obj(name, parent).AddComponent<UILabel>();
    UISprite Sprite(string name, GameObject parent) => Obj(name, parent).AddComponent<UISprite>();

    /// <summary>A button: NGUI's UIButton, a collider for touches, and the listener script.</summary>
    GameObject Button<T>(string name, GameObject parent, string tag = null, bool active = true) where T : Component
    {
        GameObject button = Obj(name, parent, tag, active);
        button.AddComponent<UIButton>();
        button.AddComponent<Collider>();
        button.AddComponent<T>();
        return button;
    }

    /// <summary>
    /// Every name gets an active, untagged button with the same listener type under parent.
    /// </summary>
    void Buttons<T>(GameObject parent, params string[] names) where T : Component
    {
        foreach (string name in names) Button<T>(name, parent);
    }

    /// <summary>
    /// An inactive child with no components, so it shows only when something sets it active.
    /// </summary>
    GameObject Arrow(string name, GameObject parent) => Obj(name, parent, null, false);

    /// <summary>
    /// Builds the menus level's roots: the menu root with tutorial and menu manager, the shared
    /// menus, the menu camera with its three points, the vehicle menu and the vehicle models.
    /// </summary>
    void BuildMenus()
    {
        GameObject root = Obj("MenusRoot");
        // Here the tutorial gets an empty stateArrows array, unlike the farm level's eight slots.
        TutorialManager tutorial = root.AddComponent<TutorialManager>();
        tutorial.stateArrows = new GameObject[0];
        tutorial.activityBtnArrow = Arrow("activityBtnArrow", root);
        tutorial.pricesArrow = Arrow("pricesArrow", root);
        MenuManager menuManager = root.AddComponent<MenuManager>();
        // Index 0 is an empty MainMenu and index 1 the dashboard, so currentMenu = 1 points at the
        // dashboard.
        menuManager.menus = new[] { Obj("MainMenu", root), BuildDashboard(root) };
        menuManager.currentMenu = 1;

        // Bank, options and seed menus go under MenusRoot; the shop becomes a separate root.
        BuildMenusShared(root);

        // UILabel and XpLabel end up on the same xpLabel object.
        Obj("xpLabel", root).AddComponent<UILabel>().gameObject.AddComponent<XpLabel>();

        // The camera starts at (0,10,-20), the same spot as cameraPoint1.
        GameObject menuCamera = Obj("MenuCamera", new Vector3(0, 10, -20));
        menuCamera.AddComponent<Camera>();
        // Each camera point is its own inactive root, used only for its transform.
        menuCamera.AddComponent<CameraAnimation>().cameraPositions = new[] {
            Obj("cameraPoint1", new Vector3(0, 10, -20)).transform,
            Obj("cameraPoint2", new Vector3(30, 12, 0)).transform,
            Obj("cameraPoint3", new Vector3(0, 14, 30)).transform };

        // VehicleMenu is a root tagged "panel".
        GameObject vehicleMenu = Obj("VehicleMenu", null, "panel");
        VehicleMenuAnimations animations = vehicleMenu.AddComponent<VehicleMenuAnimations>();
        // vehiclePanel starts at local (-128,800,0) inside VehicleMenu.
        animations.vehiclePanel = Obj("vehiclePanel", new Vector3(-128, 800, 0), vehicleMenu);

        // The arrow's endpoints differ only in y, from 40 to 60.
        ArrowAnimation arrow = Obj("tutorialArrow", root).AddComponent<ArrowAnimation>();
        arrow.from = new Vector3(0, 40, 0);
        arrow.to = new Vector3(0, 60, 0);

        GameObject vehicles = Obj("VehicleManager");
        List<Renderer> renderers = new List<Renderer>();
        // Six model children, each with a Renderer; vehicleRenderers keeps this list's order,
        // tractorModel at index 0 and cultivatorModel at 5.
        foreach (string name in new[] { "tractorModel", "harvestorModel", "trailerModel", "sprayerModel", "seedDrillModel", "cultivatorModel" })
            renderers.Add(Obj(name, vehicles).AddComponent<Renderer>());
        vehicles.AddComponent<VehicleManager>().vehicleRenderers = renderers.ToArray();
    }

    /// <summary>
    /// Builds four dashboard rows. Row index i is button "field" + (i + 1), tagged btnFarm, and its
    /// labels and sprites go into slot i of every DashBoardStatus array. For example, index 2
    /// builds field3, and its price label is pricesLabel[2].
    /// </summary>
    GameObject BuildDashboard(GameObject root)
    {
        GameObject dashboard = Obj("Dashboard", root);
        DashBoardStatus status = dashboard.AddComponent<DashBoardStatus>();
        // One count sizes all nine parallel arrays, so every row index is valid in each of them.
        const int rows = 4;
        status.fieldsNames = new UILabel[rows];
        status.fieldsStates = new UILabel[rows];
        status.fieldsNextActivity = new UILabel[rows];
        status.time = new UILabel[rows];
        status.fieldsBtn = new UIButton[rows];
        status.buyBtnLabels = new UILabel[rows];
        status.buyBtnArrowSprites = new UISprite[rows];
        status.buyBtnCoinSprites = new UISprite[rows];
        status.pricesLabel = new UILabel[rows];
        for (int index = 0; index < rows; index++)
        {
            // The child names (name, state, time…) repeat in every row, so Session.Object needs a
            // path such as "field2/name" to tell them apart.
            GameObject field = Button<DashboardMenuListener>("field" + (index + 1), dashboard, "btnFarm");
            status.fieldsBtn[index] = field.GetComponent<UIButton>();
            status.fieldsNames[index] = Label("name", field);
            status.fieldsStates[index] = Label("state", field);
            status.fieldsNextActivity[index] = Label("nextActivity", field);
            status.time[index] = Label("time", field);
            // Each row's time label also carries a Timer.
            status.time[index].gameObject.AddComponent<Timer>();
            status.buyBtnLabels[index] = Label("buyLabel", field);
            // The buy label also gets UILocalize.
            status.buyBtnLabels[index].gameObject.AddComponent<UILocalize>();
            status.buyBtnArrowSprites[index] = Sprite("arrow", field);
            status.buyBtnCoinSprites[index] = Sprite("coin", field);
            status.pricesLabel[index] = Label("price", field);
        }
        // Named btnSell like the shop's sell button, so Session needs "Dashboard/btnSell"; only
        // this one is stored in DashBoardStatus.
        status.sellBtn = Button<DashboardMenuListener>("btnSell", dashboard).GetComponent<UIButton>();
        // These buttons only carry the listener and are not stored anywhere.
        Buttons<DashboardMenuListener>(dashboard, "bankBtn", "shopBtn", "optionsBtn", "notificationBtn", "btnBack");
        return dashboard;
    }

    /// <summary>The bank, options and seed menus under the level's root, and the shop as its own root.</summary>
    void BuildMenusShared(GameObject root)
    {
        GameObject bank = Obj("BankMenu", root);
        Button<BankMenuListenerNew>("backBtn", bank);
        // Three buttons named buy1 to buy3, all tagged btnBuy.
        for (int package = 1; package <= 3; package++) Button<BankMenuListenerNew>("buy" + package, bank, "btnBuy");

        // Options and seed menus are active children of root, each holding only its listener
        // buttons.
        Buttons<OptionsMenuListener>(Obj("OptionsMenu", root), "pricesBtn", "settingsBtn", "continueBtn", "quitBtn", "backBtn");
        Buttons<SeedSelectionMenuListenerNew>(Obj("SeedMenu", root), "btnWheat", "btnCanola", "btnBarley", "backBtn");

        // Null parent: the shop is a root of its own, outside MenusRoot or Hud.
        GameObject shop = Obj("ShopMenu");
        ShopMenuStatus status = shop.AddComponent<ShopMenuStatus>();
        status.vehicleSprite = Sprite("vehicleSprite", shop);
        // Sprite has no position overload, so the offset of (-225,0,0) is set on the transform
        // afterwards.
        status.vehicleSprite.transform.localPosition = new Vector3(-225, 0, 0);
        status.vehicleType = Label("vehicleType", shop);
        status.vehicleName = Label("vehicleName", shop);
        // Field names are used exactly as ShopMenuStatus declares them.
        status.vehicleManufacturar = Label("vehicleManufacturar", shop);
        status.vehiclePrice = Label("vehiclePrice", shop);
        status.vehicleHP = Label("vehicleHP", shop);
        status.vehicleEffiency = Label("vehicleEffiency", shop);
        status.vehicleCapacity = Label("vehicleCapacity", shop);
        status.vehicleMaxspeed = Label("vehicleMaxspeed", shop);
        // Only equip, buy and sell are stored in ShopMenuStatus; the buttons after them only carry
        // the listener.
        status.equipBtn = Button<ShopMenuListenerNew>("btnEquip", shop).GetComponent<UIButton>();
        status.buyBtn = Button<ShopMenuListenerNew>("btnBuy", shop).GetComponent<UIButton>();
        status.sellBtn = Button<ShopMenuListenerNew>("btnSell", shop).GetComponent<UIButton>();
        Buttons<ShopMenuListenerNew>(shop, "btnNext", "btnPrevious", "btnNextMachine", "btnPreviousMachine", "btnBuyCoins", "backBtn");
    }

    /// <summary>
    /// Builds the farm roots: the Hud with its panels, buttons and tutorial, the vehicles, the map
    /// indicators, the main camera, the fields, the silos and the tutorial triggers.
    /// </summary>
    void BuildFarm()
    {
        // The Hud root is tagged "Hud" and carries both HudManager and TutorialManager.
        GameObject hud = Obj("Hud", null, "Hud");
        HudManager hudManager = hud.AddComponent<HudManager>();
        TutorialManager tutorial = hud.AddComponent<TutorialManager>();
        BuildMenusShared(hud);

        // Tractor, tagged Player, sits at the origin and Harvester, tagged MainBase, at x 20.
        // Trailer and cultivator are separate roots behind the tractor, not its children.
        GameObject tractor = Obj("Tractor", new Vector3(0, 0, 0), null, "Player");
        GameObject harvester = Obj("Harvester", new Vector3(20, 0, 0), null, "MainBase");
        GameObject trailer = Obj("Trailer", new Vector3(0, 0, -6));
        GameObject cultivator = Obj("Cultivator", new Vector3(0, 0, -4));
        BuildVehicles(tractor, harvester, trailer, cultivator);

        hudManager.currrentActivityProgressLabel = Label("progressLabel", hud);
        hudManager.fuelLabel = Label("fuelLabel", hud);
        hudManager.DamageBar = Sprite("damageBar", hud);
        // The warning starts hidden.
        hudManager.warning = Obj("warning", hud, null, false);

        GameObject controlsPanel = Obj("controlsPanel", hud);
        // Each MovePanel gets its offset: controls 150 up, steering 150 right, map 300 left.
        controlsPanel.AddComponent<MovePanel>().movement = new Vector3(0, 150, 0);
        GameObject steerPanel = Obj("steerPanel", hud);
        steerPanel.AddComponent<MovePanel>().movement = new Vector3(150, 0, 0);
        GameObject mapPanel = Obj("mapPanel", hud);
        mapPanel.AddComponent<MovePanel>().movement = new Vector3(-300, 0, 0);
        // MapCamera is a root high above the field at y 100; its Camera starts disabled, and
        // mapPanel's MapCamera component refers to it.
        GameObject mapCameraObject = Obj("MapCamera", new Vector3(0, 100, 0));
        Camera mapCamera = mapCameraObject.AddComponent<Camera>();
        mapCamera.enabled = false;
        mapPanel.AddComponent<MapCamera>().mapCamera = mapCamera;
        // All three MovePanel components start disabled, after their offsets are set.
        foreach (GameObject panel in new[] { controlsPanel, steerPanel, mapPanel }) panel.GetComponent<MovePanel>().enabled = false;

        // Makes an untagged HudMenuListnerNew button and returns the listener, so its fields can
        // be wired directly.
        HudMenuListnerNew Hud(string name, GameObject parent, bool active = true) => Button<HudMenuListnerNew>(name, parent, null, active).GetComponent<HudMenuListnerNew>();
        HudMenuListnerNew switchVehicle = Hud("btnSwitchVehicle", hud);
        // Forward and backward are listeners on steerPanel and are not stored.
        foreach (string name in new[] { "btnForward", "btnBackward" }) Hud(name, steerPanel);
        // steerBtns holds left then right.
        hudManager.steerBtns = new[] { Hud("btnSteerLeft", steerPanel).gameObject, Hud("btnSteerRight", steerPanel).gameObject };
        // The hide button starts inactive. Lines below point each button's showHideBtn at the
        // other, so only one of the pair is visible at the start.
        HudMenuListnerNew showControls = Hud("btnShowControls", hud), hideControls = Hud("btnHideControls", hud, false);
        // Both buttons of the pair refer to the same two panels.
        foreach (HudMenuListnerNew button in new[] { showControls, hideControls })
        {
            button.controlsPanel = controlsPanel;
            button.steerPanel = steerPanel;
        }
        showControls.showHideBtn = hideControls.gameObject;
        hideControls.showHideBtn = showControls.gameObject;

        // Same toggle pattern for the map: hideMap starts inactive, and both buttons share
        // mapPanel.
        HudMenuListnerNew showMap = Hud("btnShowMap", hud), hideMap = Hud("btnHideMap", hud, false);
        // btn2x starts visible and btn1x hidden, both inside mapPanel; each names the other as
        // otherCameraBtn.
        HudMenuListnerNew zoomIn = Hud("btn2x", mapPanel), zoomOut = Hud("btn1x", mapPanel, false);
        showMap.mapPanel = hideMap.mapPanel = mapPanel;
        showMap.showHideBtn = hideMap.gameObject;
        hideMap.showHideBtn = showMap.gameObject;
        // Hiding the map also refers to the 1x zoom button.
        hideMap.otherCameraBtn = zoomOut.gameObject;
        // Both zoom buttons act on the same disabled map camera.
        zoomIn.mapCamera = zoomOut.mapCamera = mapCamera;
        zoomIn.otherCameraBtn = zoomOut.gameObject;
        zoomOut.otherCameraBtn = zoomIn.gameObject;

        HudMenuListnerNew activate = Hud("btnActivateMachine", controlsPanel);
        // Session.Show prints normalSprite when it is not empty, so this value shows up there.
        activate.GetComponent<UIButton>().normalSprite = "tool-up";
        // The switch button knows both drivable vehicles and the activate button's UIButton.
        switchVehicle.tractor = tractor;
        switchVehicle.harvestor = harvester;
        switchVehicle.machineActionBtn = activate.GetComponent<UIButton>();
        // Connect starts visible and disconnect hidden, both inside controlsPanel.
        hudManager.connectBtn = Hud("btnConnectMachine", controlsPanel).gameObject;
        hudManager.disconnectBtn = Hud("btnDisconnectMachine", controlsPanel, false).gameObject;
        foreach (string name in new[] { "btnShop", "btnOptions" }) Hud(name, hud);

        // Eight slots indexed by (int)state, so every TutorialState value must be below 8; NONE's
        // slot stays null.
        tutorial.stateArrows = new GameObject[8];
        foreach (TutorialManager.TutorialState state in System.Enum.GetValues(typeof(TutorialManager.TutorialState)))
            if (state != TutorialManager.TutorialState.NONE) tutorial.stateArrows[(int)state] = Arrow("arrow" + state, hud);
        tutorial.optionsArrow = Arrow("optionsArrow", hud);
        tutorial.pricesArrow = Arrow("pricesArrow", hud);
        tutorial.sellingPlaceMapArrow = Arrow("sellingPlaceMapArrow", hud);
        tutorial.harvesterCapacityArrow = Arrow("harvesterCapacityArrow", hud);
        // textPanel starts inactive, so its label and okBtn, though active themselves, stay hidden
        // with it.
        tutorial.textPanel = Obj("textPanel", hud, null, false);
        tutorial.textPanelLabel = Label("text", tutorial.textPanel);
        Hud("okBtn", tutorial.textPanel);
        // The four entries follow the activity order cultivate, sow, spray, harvest, as do
        // secondInstructions and screenShotNames.
        tutorial.firstInstructions = new[] { "Hitch the cultivator and plough the field", "Hitch the seed drill and sow the field", "Hitch the sprayer and spray the field", "Turn the blades on and drive through the crop" };
        tutorial.secondInstructions = new[] { "Plough every patch", "Sow every patch", "Spray every patch", "Bring the trailer beside the harvester" };
        // Unlike textPanel and infoPanel, the screenshot panel starts active.
        tutorial.screenShotPanel = Obj("screenShotPanel", hud);
        tutorial.screenShotSprite = Sprite("picture", tutorial.screenShotPanel);
        Hud("okAnimationBtn", tutorial.screenShotPanel);
        tutorial.screenShotNames = new[] { "cultivate-shot", "sow-shot", "spray-shot", "harvest-shot" };
        // infoPanel and its label start hidden.
        tutorial.infoPanel = Obj("infoPanel", hud, null, false);
        tutorial.infoLabel = Label("info", tutorial.infoPanel);

        // These two children carry no components.
        Obj("EmptyBody", harvester);
        Obj("EmptyBody1", tractor);
        // Puts a MapHandler on indicator with a main and a secondary target.
        void Indicator(GameObject indicator, GameObject target, GameObject secondary)
        {
            MapHandler handler = indicator.AddComponent<MapHandler>();
            handler.target = target.transform;
            handler.secondaryTarget = secondary.transform;
        }
        // The player indicator follows the tractor first and the vehicle indicator the harvester
        // first. The map camera object itself also tracks the tractor.
        Indicator(Obj("PlayerIndicator", new Vector3(0, 50, 0)), tractor, harvester);
        Indicator(Obj("VehicleIndicator", new Vector3(0, 50, 0)), harvester, tractor);
        Indicator(mapCameraObject, tractor, harvester);

        // The only camera tagged MainCamera; its CameraTouchMovement pans it on drags while its
        // static moveCamera is true.
        GameObject mainCamera = Obj("Main Camera", null, "MainCamera");
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<SmoothFollow>();
        mainCamera.AddComponent<CameraTouchMovement>();

        GameObject activities = Obj("ActivtyManager");
        // Three field containers; ActivityManager.setFields activates only
        // fields[UserPrefs.currentField - 1].
        GameObject[] fields = { Obj("Field1Objects", activities), Obj("Field2Objects", activities), Obj("Field3Objects", activities) };
        activities.AddComponent<ActivityManager>().fields = fields;
        // Field1Objects gets five "box" colliders in a row and Field2Objects five "food" crops;
        // Field3Objects stays empty. For example, index 3 places Box3 at (12,0,30) and CornCrop3
        // at (20,0,12).
        for (int index = 1; index <= 5; index++)
        {
            Obj("Box" + index, new Vector3(index * 4, 0, 30), fields[0], "box").AddComponent<Collider>();
            Obj("CornCrop" + index, new Vector3(20, 0, index * 4), fields[1], "food").AddComponent<Collider>();
        }

        foreach (PublicENUMS.CropsType crop in new[] { PublicENUMS.CropsType.WHEAT, PublicENUMS.CropsType.CANOLA, PublicENUMS.CropsType.BARLEY })
        {
            // The silo's name is the crop's enum text + "Silo". It sits at x -40, with z at 20
            // times the crop's enum value.
            GameObject silo = Obj(crop + "Silo", new Vector3(-40, 0, 20 * (int)crop));
            SiloManager siloManager = silo.AddComponent<SiloManager>();
            siloManager.cropType = crop;
            // The ParticleSystem sits on the silo object itself.
            siloManager.particle = silo.AddComponent<ParticleSystem>();
        }
        // Standalone trigger objects at fixed places on the farm.
        Obj("SellingPlace", new Vector3(60, 0, 60)).AddComponent<SellingPlaceTrailerDectection>();
        Obj("SprayTutorialTrigger", new Vector3(0, 0, 15)).AddComponent<TutorialTrigger>();
        Obj("HarvesterParkingIndicator", new Vector3(25, 0, -6)).AddComponent<TutorialHarvestorParkingIndicator>();
    }

    /// <summary>
    /// Adds physics, driving and machine parts to the vehicles that BuildFarm created.
    /// </summary>
    void BuildVehicles(GameObject tractor, GameObject harvester, GameObject trailer, GameObject cultivator)
    {
        foreach (GameObject vehicle in new[] { tractor, harvester })
        {
            // Both get the same driving components, but only the harvester's Rigidbody is
            // kinematic.
            vehicle.AddComponent<Rigidbody>().isKinematic = vehicle == harvester;
            vehicle.AddComponent<CarControl>();
            vehicle.AddComponent<Wheels4Control>();
        }
        // The level of each activity hitches its own machine to the tractor.
        tractor.GetComponent<Wheels4Control>().machine = UserPrefs.isHarvestActivity || UserPrefs.isSellingActivity ? trailer : cultivator;
        // Only the tractor gets Wheels2Control. Its two front wheel colliders are also its wheel
        // transforms and CarControl's wheels array.
        Wheels2Control wheels = tractor.AddComponent<Wheels2Control>();
        wheels.WCWheelFL = Obj("WheelFL", new Vector3(-1, 0, 2), tractor).AddComponent<WheelCollider>();
        wheels.WCWheelFR = Obj("WheelFR", new Vector3(1, 0, 2), tractor).AddComponent<WheelCollider>();
        wheels.wheelFL = wheels.WCWheelFL.transform;
        wheels.wheelFR = wheels.WCWheelFR.transform;
        tractor.GetComponent<CarControl>().wheels = new[] { wheels.WCWheelFL, wheels.WCWheelFR };
        Obj("BodyT", tractor).AddComponent<Collider>();

        // Blade is nested as Harvester/Header/Blade, 4 units ahead of the header.
        GameObject blade = Obj("Blade", new Vector3(0, 0, 4), Obj("Header", harvester));
        blade.AddComponent<Collider>();
        // RollBlade's particle sits on the blade itself.
        blade.AddComponent<RollBlade>().particle = blade.AddComponent<ParticleSystem>();
        GameObject pipe = Obj("Pipe", new Vector3(-2, 3, 0), harvester);
        // The pipe turns 90 degrees about y over 0.5 seconds; the component starts disabled.
        RotatePanel pipeTurn = pipe.AddComponent<RotatePanel>();
        pipeTurn.rotation = new Vector3(0, -90, 0);
        pipeTurn.time = 0.5f;
        pipeTurn.enabled = false;
        // The trigger is a child of the pipe 4 units to its side, so it moves when the pipe turns.
        GameObject pipeTrigger = Obj("PipeTrigger", new Vector3(-4, 0, 0), pipe);
        TrailerDectection detection = pipeTrigger.AddComponent<TrailerDectection>();
        detection.particle = pipeTrigger.AddComponent<ParticleSystem>();
        detection.harvestorPipe = pipe;

        GrainsManager grains = trailer.AddComponent<GrainsManager>();
        Obj("Liftable_Back", new Vector3(0, 0, -2), trailer).AddComponent<Collider>();
        // Grains start with the renderer off.
        grains.grains = Obj("Grains", trailer);
        grains.grains.AddComponent<Renderer>().enabled = false;
        // initialLevel is read before the trailer's components have woken, so its y scale takes
        // the field's initial value.
        grains.grains.transform.localScale = new Vector3(1, grains.initialLevel, 1);
        grains.trailerBack = new[] { Obj("TailgateLeft", trailer), Obj("TailgateRight", trailer) };
        foreach (GameObject panel in grains.trailerBack)
        {
            // Each tailgate tilts 60 degrees about x over one second, starting disabled.
            RotatePanel tilt = panel.AddComponent<RotatePanel>();
            tilt.rotation = new Vector3(-60, 0, 0);
            tilt.time = 1f;
            tilt.enabled = false;
        }
        grains.particle = Obj("TrailerParticles", trailer).AddComponent<ParticleSystem>();

        // CultivatingCollider destroys and counts "box" objects that it touches while
        // EffectOnMachine.isMachineActivated is true.
        cultivator.AddComponent<Collider>();
        cultivator.AddComponent<CultivatingCollider>();
    }
}
