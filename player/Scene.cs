// Builds the game's one scene in code, from the game's own classes, the way the engine would load it:
// every object under an inactive root, wired, then activated. There is no art: meshes and materials
// are blank placeholders named after what they show.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds everything under one inactive root, so no component wakes until all references are set;
/// Build activates the root as its last step. root and prefabs are shared by all the helpers.
/// </summary>
static class Scene
{
    /// <summary>
    /// Parent of every object made with a null parent; Build sets it first, so no helper may run
    /// before Build.
    /// </summary>
    static Transform root;
    /// <summary>
    /// Inactive holder for templates: objects under it stay inactive after the root is activated,
    /// since an object is active only when all its parents are.
    /// </summary>
    static Transform prefabs;
    /// <summary>
    /// Every view Menu creates, in order of creation. CameraManager.cameras is given this same list
    /// before any menu exists, so it sees each view as it is added.
    /// </summary>
    static readonly List<CameraMenuParametrs> menus = new List<CameraMenuParametrs>();
    /// <summary>
    /// Layer given only to the five driving controls; every other object keeps the default layer.
    /// </summary>
    public const int HudLayer = 12;

    static GameObject Obj(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays false, the given position is local to the parent; a null parent
        // means the scene root.
        go.transform.SetParent(parent == null ? root : parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Hidden(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = Obj(name, parent, x, y, z);
        // Deactivated at creation, so it stays hidden when the root is activated, unlike objects
        // that are only inactive through their parent.
        go.SetActive(false);
        return go;
    }

    static TextMesh Label(string name, Transform parent, float x, float y, string text)
    {
        TextMesh t = Obj(name, parent, x, y).AddComponent<TextMesh>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The label and the collider sit on one object, so Program prints it as "[name] label" and
    /// leaves it out of the plain texts. The box is width × 0.2 high and 0.05 deep; 2.4 gives 2.4 ×
    /// 0.48.
    /// </summary>
    static T Button<T>(string name, Transform parent, float x, float y, string label, float width = 2.4f) where T : Component
    {
        GameObject go = Obj(name, parent, x, y);
        go.AddComponent<TextMesh>().text = label;
        go.AddComponent<BoxCollider>().size = new Vector3(width, width * 0.2f, 0.05f);
        return go.AddComponent<T>();
    }

    static ChangeCameraMenu MenuLink(string name, Transform parent, float x, float y, string label, CameraMenuParametrs to)
    {
        ChangeCameraMenu b = Button<ChangeCameraMenu>(name, parent, x, y, label);
        b.menu = to;
        return b;
    }

    static void BackTo(Transform parent, bool resetCar)
    {
        // BACK always sits at the panel's bottom-left corner, (-3.5, -2.5).
        ChangeCameraMenu back = Button<ChangeCameraMenu>("Back", parent, -3.5f, -2.5f, "BACK");
        back.back = true;
        back.resetCarCustomize = resetCar;
        // Marks it as a back button through RegistrAsABackButton.
        back.gameObject.AddComponent<RegistrAsABackButton>();
    }

    static Material Paint(string name)
    {
        // The material has only a name, and Program's car line reports paint and rim colour by
        // that name.
        Material m = new Material();
        m.name = name;
        return m;
    }

    static MeshRenderer Shape(GameObject go, string material)
    {
        MeshRenderer r = go.AddComponent<MeshRenderer>();
        r.sharedMaterial = Paint(material);
        return r;
    }

    // A menu view: a camera pose far from the tracks, with its panel 5 units in front of it.
    static CameraMenuParametrs Menu(string name, int id)
    {
        // x = id × 100 keeps the views apart on one row; Garage (id 2) is at (200, 0, -1000), the
        // x its front and rear poses reuse.
        GameObject pose = Obj(name, root, id * 100, 0, -1000);
        CameraMenuParametrs p = pose.AddComponent<CameraMenuParametrs>();
        p.id = id;
        menus.Add(p);
        // The panel is always named after the menu plus "Panel", which is what PanelOf looks up.
        Obj(name + "Panel", pose.transform, 0, 0, 5).AddComponent<ShowHideInMenu>();
        return p;
    }

    static Transform PanelOf(CameraMenuParametrs menu)
    {
        // Finds the panel by that name; a menu built some other way has none, and this returns
        // null.
        return menu.transform.Find(menu.name + "Panel");
    }

    // Content whose scripts read the loaded level or car: it wakes the first time its menu shows.
    static Transform Anchored(Transform panel)
    {
        // The content is made as the panel's sibling under the same pose, and hidden. The panel's
        // ShowHideInMenu gets it as its only anchored object, replacing any earlier array.
        GameObject content = Hidden(panel.name + "Content", panel.parent);
        panel.GetComponent<ShowHideInMenu>().ObjectsToAnchor = new GameObject[] { content };
        return content.transform;
    }

    static void Cash(Transform parent, float x, float y)
    {
        // The label starts empty, and Cash_or_Bullet_Text is given CASH as its type and "CASH:" as
        // its prefix.
        Cash_or_Bullet_Text cash = Label("Cash", parent, x, y, string.Empty).gameObject.AddComponent<Cash_or_Bullet_Text>();
        cash.type = ItemAmountType.CASH;
        cash.prefix = "CASH:";
    }

    static BuyListener Buy(string name, Transform parent, float x, float y)
    {
        // The price sits 0.4 below the BUY button and the refusal notice 0.8 below it, both as its
        // children.
        BuyListener b = Button<BuyListener>(name, parent, x, y, "BUY");
        b.priceText = Obj(name + "Price", b.transform, 0, -0.4f).AddComponent<PriceText>();
        b.priceText.gameObject.AddComponent<TextMesh>();
        b.notEnoughCash = Label(name + "Refused", b.transform, 0, -0.8f, "NOT ENOUGH CASH").gameObject;
        // The whole buy button starts inactive, so it can be neither seen nor tapped until another
        // component activates it.
        b.gameObject.SetActive(false);
        return b;
    }

    static WatchVideo Video(string name, Transform parent, float x, float y, WatchVideo.VideoEarnType type, string reward)
    {
        WatchVideo v = Obj(name, parent, x, y).AddComponent<WatchVideo>();
        v.type = type;
        // The collider is on the parent, which has no text mesh, so Program prints it as a bare
        // "[name]". The state labels below print as plain text.
        v.gameObject.AddComponent<BoxCollider>().size = new Vector3(2.4f, 0.5f, 0.05f);
        v.buttonWithDelegate = v.gameObject.AddComponent<ButtonWithDelegate>();
        // The four state labels all sit at the button's own point; WatchVideo is given each one.
        v.DefaultObject = Label(name + "Offer", v.transform, 0, 0, "WATCH VIDEO: " + reward).gameObject;
        v.OnLoadingObject = Label(name + "Loading", v.transform, 0, 0, "LOADING VIDEO...").gameObject;
        v.OnSuccessObject = Label(name + "Done", v.transform, 0, 0, "REWARD: " + reward).gameObject;
        v.OnFailureObject = Label(name + "Failed", v.transform, 0, 0, "NO VIDEO AVAILABLE").gameObject;
        return v;
    }

    static void Stars(GameObject go, float x = 1, float step = 0.3f)
    {
        Stars s = go.AddComponent<Stars>();
        s.stars = new GameObject[3];
        // Three star labels in a row from x, step apart: the defaults put them at 1, 1.3 and 1.6;
        // the level tile uses 0.25, 0.4 and 0.55.
        for (int i = 0; i < 3; i++) s.stars[i] = Label("Star" + (i + 1), go.transform, x + step * i, 0, "*").gameObject;
    }

    public static void Build()
    {
        GameObject sceneRoot = new GameObject("Scene");
        // The root is made inactive before anything else is added, so no component added below
        // wakes early.
        sceneRoot.SetActive(false);
        root = sceneRoot.transform;
        prefabs = Hidden("Prefabs", root).transform;

        // The main camera, with the HUD in front of it.
        GameObject camObj = Obj("MainCamera", root);
        // The MainCamera tag is what Camera.main finds, and Program uses Camera.main for every
        // screen test.
        camObj.tag = "MainCamera";
        camObj.AddComponent<Camera>();
        CameraManager cameraManager = camObj.AddComponent<CameraManager>();
        CamSmoothFollow follow = camObj.AddComponent<CamSmoothFollow>();
        follow.cameraSettings = new CameraSettings[4];
        // Four follow presets, distances 7, 4, 9 and 12, with heights 2 to 5 from the index; only
        // preset 1 is marked special.
        float[] distances = { 7, 4, 9, 12 };
        for (int i = 0; i < 4; i++)
        {
            follow.cameraSettings[i] = new CameraSettings();
            follow.cameraSettings[i].distance = distances[i];
            follow.cameraSettings[i].height = 2 + i;
            follow.cameraSettings[i].rotateFactor = 3;
        }
        follow.cameraSettings[1].special = 1;
        // The follow camera and camera control start disabled, since the scene opens on the menus.
        follow.enabled = false;
        camObj.AddComponent<CameraControl>().enabled = false;
        // The same list as the menus field, still empty here; the menus built further down join it
        // in place.
        cameraManager.cameras = menus;
        // The loading pose sits 50 units above the row of menu views.
        cameraManager.loadingCamera = Obj("Loading", root, 0, 50, -1000).transform;

        BloonOnCameraMove bloom = Obj("Bloom", camObj.transform).AddComponent<BloonOnCameraMove>();
        bloom.Vinete_Gameplay = Obj("VignetteRace", bloom.transform);
        bloom.Vinete_MainMenu = Obj("VignetteMenu", bloom.transform);

        TouchSteering steering = Obj("TouchSteering", camObj.transform).AddComponent<TouchSteering>();
        // The HUD hangs 2 units in front of the camera through TouchSteering, so it moves with the
        // camera.
        GuiManager gui = Obj("Hud", steering.transform, 0, 0, 2).AddComponent<GuiManager>();
        Transform hud = gui.transform;
        GameObject gas = Button<MenuButton>("Gas", hud, 1.7f, -0.8f, "GAS", 0.5f).gameObject;
        gas.tag = "gasPedal";
        // The pedal's travel runs from far below it to its top edge, so a touch on it is nearly full
        // gas; only a touch past the top edge also pulls the hand brake.
        steering.gasMax = Obj("GasMax", gas.transform, 0, 0.05f).transform;
        // The pedal is 0.5 × 0.2 = 0.1 high, so its top edge is at 0.05. The travel spans 1.05
        // units, of which the pedal covers only the top 0.1.
        steering.gasMin = Obj("GasMin", gas.transform, 0, -1).transform;
        GameObject handBrake = Button<MenuButton>("HandBrake", hud, 1.1f, -0.8f, "HAND BRAKE", 0.5f).gameObject;
        handBrake.tag = "handBreak";
        GameObject reverse = Button<MenuButton>("Reverse", hud, 1.7f, -0.3f, "REVERSE", 0.5f).gameObject;
        reverse.tag = "rdb";
        reverse.AddComponent<MeshFilter>();
        // The reverse button's swapper sits on the same object as the MeshFilter added just
        // before.
        gui.RDB_Buttons = new button_mesh_swaper_static[] { reverse.AddComponent<button_mesh_swaper_static>() };
        GameObject left = Button<MenuButton>("Left", hud, -1.7f, -0.8f, "LEFT", 0.5f).gameObject;
        left.tag = "turnLeft";
        GameObject right = Button<MenuButton>("Right", hud, -1.1f, -0.8f, "RIGHT", 0.5f).gameObject;
        right.tag = "turnRight";
        // Only these five controls are put on the HUD layer; pause, camera and the rest keep the
        // default layer.
        foreach (GameObject control in new GameObject[] { gas, handBrake, reverse, left, right }) control.layer = HudLayer;
        // Left and right are listed for button steering and the tilt hint for tilt steering;
        // TouchSteering is given both lists.
        steering.Objects_for_Button_Mode = new GameObject[] { left, right };
        steering.Objects_for_Acceleration_Mode = new GameObject[] { Label("TiltHelp", hud, -1.4f, -0.8f, "TILT TO STEER").gameObject };
        GameObject wheelHolder = Obj("WheelHolder", hud, -1.4f, -0.4f);
        wheelHolder.AddComponent<HudElementController>();
        steering.steeringWheel = Obj("SteeringWheel", wheelHolder.transform).transform;
        steering.extraTimeButton = Button<ExtraTimeButton>("ExtraTime", hud, -0.6f, 0.9f, "+15 S", 0.5f);
        Button<GameplayButton>("Pause", hud, 1.8f, 1.0f, "PAUSE", 0.5f).type = GameplayButtonType.PAUSE;
        Button<ChangeCameraButton>("Camera", hud, 1.2f, 1.0f, "CAMERA", 0.5f);
        TimeShiftButton bullet = Button<TimeShiftButton>("BulletTime", hud, -1.8f, 1.0f, "BULLET TIME", 0.5f);
        bullet.info = Label("BulletTimeInfo", bullet.transform, 0, -0.2f, "TIME SLOWS DOWN").gameObject;
        Label("BulletTimeLeft", hud, -1.8f, 0.8f, string.Empty).gameObject.AddComponent<TimeShiftText>().prefix = true;
        GameObject score = Obj("Score", hud, 0, 1.0f);
        GameplayScoreText drift = Obj("DriftScore", score.transform).AddComponent<GameplayScoreText>();
        drift.gameObject.AddComponent<TextMesh>();
        Stars(drift.gameObject);
        // Stars returns nothing, so the component it just added is fetched back from the same
        // object.
        drift.stars = drift.GetComponent<Stars>();
        // The score group holds only the drift score; spin and tyres sit directly on the HUD.
        gui.scoreObject = score;
        GameplayScoreText spin = Obj("SpinScore", hud, 0, 0.8f).AddComponent<GameplayScoreText>();
        spin.gameObject.AddComponent<TextMesh>();
        spin.type = GameplayScoreTextType.SPIN;
        GameplayScoreText tyres = Obj("Tyres", hud, 0, 0.6f).AddComponent<GameplayScoreText>();
        tyres.gameObject.AddComponent<TextMesh>();
        tyres.type = GameplayScoreTextType.TIRES;
        GameObject timer = Obj("Timer", hud, 0.6f, 1.0f);
        timer.AddComponent<MeshFilter>();
        Shape(timer, "Timer");
        timer.AddComponent<MeshSpoot>();
        timer.AddComponent<Timer>();

        // The pause menu, end-of-race screen and end-of-tutorial screen are hidden under
        // TouchSteering at z 2, the same depth as the HUD. GameplayManager is given all three.
        GameObject pause = Hidden("PauseMenu", steering.transform, 0, 0, 2);
        Label("Paused", pause.transform, 0, 0.5f, "PAUSED");
        // Resume is a second PAUSE-type button, on the pause menu.
        Button<GameplayButton>("Resume", pause.transform, 0, 0, "RESUME", 0.8f).type = GameplayButtonType.PAUSE;
        Button<GameplayButton>("ExitRace", pause.transform, 0, -0.3f, "EXIT RACE", 0.8f).type = GameplayButtonType.EXIT;
        GameObject endGame = Hidden("EndGame", steering.transform, 0, 0, 2);
        Label("RaceOver", endGame.transform, 0, 0.5f, "RACE OVER");
        Button<GameplayButton>("Results", endGame.transform, 0, 0, "RESULTS", 0.8f).type = GameplayButtonType.SUMMARY;
        GameObject endTutorial = Hidden("EndTutorial", steering.transform, 0, 0, 2);
        Label("TutorialDone", endTutorial.transform, 0, 0.5f, "TUTORIAL OVER");
        Button<GameplayButton>("TutorialResults", endTutorial.transform, 0, 0, "RESULTS", 0.8f).type = GameplayButtonType.SUMMARY;

        // Managers and services.
        Transform managers = Obj("Managers", root).transform;
        Obj("EventDispatcherMainMenu", managers).AddComponent<EventDispatcherMainMenu>();
        Obj("EventDispatcherGameplayHelp", managers).AddComponent<EventDispatcherGameplayHelp>();
        Obj("Input", managers).AddComponent<TalvemexInputManager>();
        Obj("Keys", managers).AddComponent<InputKeysManager>();
        ColorManager colors = Obj("Colors", managers).AddComponent<ColorManager>();
        colors.activeBorderColor = new Color(1, 0.8f, 0);
        colors.inactiveBorderColor = Color.gray;
        GameplayManager gameplay = Obj("Gameplay", managers).AddComponent<GameplayManager>();
        gameplay.EndGame = endGame;
        gameplay.EndGameIfTutorial = endTutorial;
        gameplay.Gui = gui.gameObject;
        gameplay.PauseMenu = pause;
        Obj("LeaderBoards", managers).AddComponent<LeaderBoards>();
        GameplayScore gameplayScore = Obj("GameplayScore", managers).AddComponent<GameplayScore>();
        // Both alerts are hidden HUD children, at y 0.4 and 0.2, each with empty texts.
        gameplayScore.allert0 = Alert("DriftAlert", hud, 0.4f);
        gameplayScore.allert1 = Alert("ParkingAlert", hud, 0.2f);
        TiresManager tires = Obj("Tires", managers).AddComponent<TiresManager>();
        tires.particles = tires.gameObject.AddComponent<ParticleAnimator>();
        PerformaceCheck performance = Obj("Performance", managers).AddComponent<PerformaceCheck>();
        performance.particleEmiter = performance.gameObject.AddComponent<ParticleEmitter>();
        SoundManager sound = Obj("Sound", managers).AddComponent<SoundManager>();
        sound.Checkpoint_source = sound.gameObject.AddComponent<AudioSource>();
        Obj("TimeControler", managers).AddComponent<TimeControler>();
        Obj("CarMain", managers).AddComponent<CarMain>();
        Obj("AccleSteering", managers).AddComponent<AccleSteering>();
        DriftBurnerManager burner = Obj("DriftBurner", managers).AddComponent<DriftBurnerManager>();
        TutorialManager tutorialManager = Obj("TutorialManager", managers).AddComponent<TutorialManager>();
        // One checkpoint template, and below it one arrow template, are each shared by the
        // drift-burner and tutorial managers through chained assignment.
        burner.spootPrefab = tutorialManager.spootPrefab = SpootPrefab();
        // The arrow template sits under prefabs, so it stays inactive.
        GameObject arrow = Obj("CheckpointArrow", prefabs, 0, 0.2f, 2);
        Shape(Obj("Arrow", arrow.transform), "Arrow");
        burner.spootArrowOnHudPrefab = tutorialManager.spootArrowOnHudPrefab = arrow.AddComponent<SpootArrowOnHud>();
        ExtraNotification notification = Obj("Notifications", managers).AddComponent<ExtraNotification>();
        SpecialOffersManager offers = Obj("SpecialOffers", managers).AddComponent<SpecialOffersManager>();
        Obj("Shop", managers).AddComponent<ShopController>();
        Obj("Facebook", managers).AddComponent<FacebookController>();
        Obj("Flurry", managers).AddComponent<FlurryController>();
        Obj("Chartboost", managers).AddComponent<ChartboostController>();
        Obj("Upsight", managers).AddComponent<UpsightController>();
        Obj("VideoAds", managers).AddComponent<VideoAdsController>();
        Obj("PlayGames", managers).AddComponent<GooglePlayServicesController>();
        Obj("VideoBonuses", managers).AddComponent<ExtraBonusesForVideo>();
        BuildRims(managers);

        // Cars must exist before the garage is built, since the turntable looks up "Cars" under
        // the root by name.
        LevelsManager levels = BuildLevels();
        BuildCars();
        MainMenuManager mainMenu = Obj("MainMenuManager", root).AddComponent<MainMenuManager>();

        // The menus.
        CameraMenuParametrs home = Menu("MainMenu", 0);
        CameraMenuParametrs levelChoose = Menu("LevelChoose", 1);
        CameraMenuParametrs garage = Menu("Garage", 2);
        CameraMenuParametrs customize = Menu("Customize", 3);
        CameraMenuParametrs tuning = Menu("Tuning", 4);
        CameraMenuParametrs tutorial = Menu("TutorialScreens", 5);
        CameraMenuParametrs options = Menu("Options", 6);
        CameraMenuParametrs shop = Menu("ShopMenu", 7);
        CameraMenuParametrs summary = Menu("Summary", 8);
        Transform garagePanel = PanelOf(garage), customizePanel = PanelOf(customize), tutorialPanel = PanelOf(tutorial);
        Transform optionsPanel = PanelOf(options), shopPanel = PanelOf(shop);
        gameplay.Tutorial = tutorialPanel.gameObject;

        cameraManager.main_menu_home = home.transform;
        cameraManager.tutorial = tutorial;
        cameraManager.summaryScreen = summary;
        Transform showroom = Obj("Showroom", root, 0, 0, -2000).transform;
        // The four car menus share the showroom start at z -2000, the same place as the Cars
        // container, and keep the brake on.
        foreach (CameraMenuParametrs m in new CameraMenuParametrs[] { home, garage, customize, tuning })
        {
            m.DefaultStartPosition = showroom;
            m.constantBrake = true;
        }

        // Main menu.
        Transform panel = PanelOf(home);
        mainMenu.MainMenu = panel.gameObject;
        mainMenu.StartMenu = home;
        Label("Title", panel, 0, 2.6f, "DRIFT");
        Cash(panel, -3.5f, 2.2f);
        Label("TotalScoreLabel", panel, 2, 2.2f, "TOTAL SCORE");
        // ScoreText is added first and the text mesh second, both on the same object, so the score
        // prints as plain text.
        Obj("TotalScore", panel, 3.5f, 2.2f).AddComponent<ScoreText>().gameObject.AddComponent<TextMesh>();
        MenuLink("Play", panel, 0, 1.4f, "PLAY", levelChoose);
        MenuLink("GarageButton", panel, 0, 0.8f, "GARAGE", garage);
        MenuLink("OptionsButton", panel, 0, 0.2f, "OPTIONS", options);
        MenuLink("ShopButton", panel, 0, -0.4f, "SHOP", shop);
        GoToLeaderboards boards = Button<GoToLeaderboards>("Leaderboards", panel, -3.5f, -1.0f, "LEADERBOARDS");
        boards.Loading = Label("LeaderboardsLoading", panel, -3.5f, -1.3f, "LOADING...").gameObject;
        // The leaderboard and achievement buttons each carry their own ShowHideInMenu, with a
        // loading label just below them.
        boards.gameObject.AddComponent<ShowHideInMenu>();
        GoToAchievements achievements = Button<GoToAchievements>("Achievements", panel, 0, -1.0f, "ACHIEVEMENTS");
        achievements.Loading = Label("AchievementsLoading", panel, 0, -1.3f, "LOADING...").gameObject;
        achievements.gameObject.AddComponent<ShowHideInMenu>();
        SocialButton like = Obj("Social", panel, 3.5f, -1.0f).AddComponent<SocialButton>();
        like.ButtonGFX = Label("Like", like.transform, 0, 0, "LIKE US").gameObject;
        // The like control is no Button: its collider is on the "Like" label, so that label is the
        // one tapped. The loading and done labels start hidden, and the info line stays shown.
        like.ButtonGFX.AddComponent<BoxCollider>().size = new Vector3(2.4f, 0.5f, 0.05f);
        like.LoadGFX = Label("LikeLoading", like.transform, 0, 0, "...").gameObject;
        like.SuccessGFX = Label("LikeDone", like.transform, 0, 0, "THANKS! +100 CASH").gameObject;
        like.InfoGFX = Label("LikeInfo", like.transform, 0, -0.3f, "+100 CASH FOR A LIKE").gameObject;
        like.LoadGFX.SetActive(false);
        like.SuccessGFX.SetActive(false);
        ShareButton share = Button<ShareButton>("Share", panel, -3.5f, -1.8f, "SHARE");
        share.result = Label("ShareResult", share.transform, 0, -0.3f, string.Empty);
        ShareButton post = Button<ShareButton>("PostScreenshot", panel, 0, -1.8f, "POST SCREENSHOT");
        post.screenshot = true;
        post.result = Label("PostResult", post.transform, 0, -0.3f, string.Empty);
        ShowOffer offerButton = Button<ShowOffer>("Offer", panel, 3.5f, -1.8f, "SPECIAL OFFER");
        TimeCounter counter = offerButton.gameObject.AddComponent<TimeCounter>();
        // Hours, minutes and seconds of the offer countdown sit 0.4 apart under the offer button
        // and start at "00".
        counter.hours = Label("OfferHours", offerButton.transform, -0.4f, -0.3f, "00");
        counter.minutes = Label("OfferMinutes", offerButton.transform, 0, -0.3f, "00");
        counter.seconds = Label("OfferSeconds", offerButton.transform, 0.4f, -0.3f, "00");
        offers.PromotionButton = offerButton;

        // Both windows hang hidden under the home pose at z 4, one unit nearer than the panel at z
        // 5. When one is shown, rays hit it first, so Tappable drops the panel's buttons behind
        // it.
        ExtraNotificationWindow exit = Hidden("ExitWindow", home.transform, 0, 0, 4).AddComponent<ExtraNotificationWindow>();
        Label("ExitQuestion", exit.transform, 0, 0.6f, "EXIT THE GAME?");
        Button<Quit>("Quit", exit.transform, -1.4f, 0, "QUIT");
        MenuLink("Stay", exit.transform, 1.4f, 0, "STAY", home);
        notification.exitWindow = exit;
        ExtraNotificationWindow offer = Hidden("OfferWindow", home.transform, 0, 0, 4).AddComponent<ExtraNotificationWindow>();
        Label("OfferText", offer.transform, 0, 0.8f, "SPECIAL OFFER: THIS CAR AT HALF PRICE");
        offers.buyListenerForCarSaleWindow = Buy("BuyOffer", offer.transform, -1.4f, 0);
        MenuLink("CloseOffer", offer.transform, 1.4f, 0, "CLOSE", home);
        notification.offerWindow = offer;

        BuildLevelChoose(PanelOf(levelChoose), levels, tutorial);

        // Garage: choose a car.
        Cash(garagePanel, -3.5f, 2.2f);
        // One buy button serves both car selectors, and each selector lists it to hide always.
        BuyListener buyCar = Buy("BuyCar", garagePanel, 0, -1.4f);
        SelectVisual nextCar = Button<SelectVisual>("NextCar", garagePanel, 3.5f, 0, "NEXT CAR >");
        nextCar.type = ItemType.CAR;
        nextCar.buyListener = buyCar;
        SelectVisual previousCar = Button<SelectVisual>("PreviousCar", garagePanel, -3.5f, 0, "< PREVIOUS CAR");
        previousCar.type = ItemType.CAR;
        previousCar.selectType = SelectType.PREVIOUS;
        previousCar.buyListener = buyCar;
        nextCar.toHideAlways = previousCar.toHideAlways = new GameObject[] { buyCar.gameObject };
        MenuLink("CustomizeButton", garagePanel, 0, 1.4f, "CUSTOMIZE", customize);
        MenuLink("TuningButton", garagePanel, 0, 0.8f, "TUNING", tuning);
        SwitchRearFrontView view = Button<SwitchRearFrontView>("RearFront", garagePanel, 3.5f, -2.5f, "FRONT");
        view.textMesh = view.GetComponent<TextMesh>();
        view.camera = garage.transform;
        // The front and rear poses share the garage view's x of 200; the rear one is 10 units
        // further back.
        view.front_camera = Obj("GarageFront", root, 200, 0, -1000).transform;
        view.back_camera = Obj("GarageRear", root, 200, 0, -1010).transform;
        // The turntable is added to the whole Cars container, so turning and zooming change the
        // transform that CarState reads as turn and zoom.
        RotateOnTouch turntable = root.Find("Cars").gameObject.AddComponent<RotateOnTouch>();
        turntable.btn_left = Button<ButtonWithDelegate>("TurnLeft", garagePanel, -3.5f, -0.6f, "< TURN");
        turntable.btn_rigth = Button<ButtonWithDelegate>("TurnRight", garagePanel, 3.5f, -0.6f, "TURN >");
        turntable.btn_zoom_in = Button<ButtonWithDelegate>("ZoomIn", garagePanel, -3.5f, -1.2f, "ZOOM IN");
        turntable.btn_zoom_out = Button<ButtonWithDelegate>("ZoomOut", garagePanel, 3.5f, -1.2f, "ZOOM OUT");
        // Leaving the garage or customize resets the car's customization; leaving the other menus
        // does not.
        BackTo(garagePanel, true);

        // Customize: paint, rims, rim colour, wheel size, upgrades.
        CameraPerCar perCar = customize.gameObject.AddComponent<CameraPerCar>();
        // Customize uses one view pose for every car.
        perCar.Cameras = new Transform[] { Obj("CustomizeView", root, 300, 0, -1000).transform };
        Cash(customizePanel, -3.5f, 2.2f);
        BuyListener buyPart = Buy("BuyPart", customizePanel, 0, -1.9f);
        string[] parts = { "Paint", "Rims", "RimColour", "WheelSize", "Upgrade" };
        ItemType[] types = { ItemType.CARPAINT, ItemType.RIMS, ItemType.RIM_MATERIAL, ItemType.RIM_SIZE, ItemType.CAR_UPGRADE };
        for (int i = 0; i < parts.Length; i++)
        {
            // Rows at y 1.6, 1.0, 0.4, -0.2 and -0.8; BuyPart at -1.9 sits below the last row.
            float y = 1.6f - 0.6f * i;
            SelectVisual category = Button<SelectVisual>(parts[i], customizePanel, 0, y, parts[i].ToUpper());
            category.selectType = SelectType.SET_CURRENT_SELECTOR;
            category.type = types[i];
            // The arrows sit at x ±3 and are named after their row, such as "RimsNext". All five
            // rows share BuyPart.
            SelectVisual next = Button<SelectVisual>(parts[i] + "Next", customizePanel, 3, y, ">");
            SelectVisual previous = Button<SelectVisual>(parts[i] + "Previous", customizePanel, -3, y, "<");
            next.type = previous.type = types[i];
            next.buyListener = previous.buyListener = buyPart;
            previous.selectType = SelectType.PREVIOUS;
            // Each category button is given its own two arrows to show and BuyPart to hide always.
            category.toShow = new GameObject[] { next.gameObject, previous.gameObject };
            category.toHideAlways = new GameObject[] { buyPart.gameObject };
        }
        BackTo(customizePanel, true);

        // Tuning: one row per stat.
        Transform tuningContent = Anchored(PanelOf(tuning));
        CarStatEnum[] stats = { CarStatEnum.FrontGrip, CarStatEnum.RearGrip, CarStatEnum.Brakes, CarStatEnum.NegativeComber, CarStatEnum.SteerMax, CarStatEnum.Motor };
        for (int i = 0; i < stats.Length; i++)
        {
            // Rows at y 2.0 down to -1.0, one per stat.
            float y = 2.0f - 0.6f * i;
            Bar_CarStats row = Obj(stats[i] + "Row", tuningContent, 0, y).AddComponent<Bar_CarStats>();
            row.type = stats[i];
            Label(stats[i] + "Label", row.transform, -3.5f, 0, stats[i].ToString().ToUpper());
            row.bar = Obj(stats[i] + "Bar", row.transform, -1, 0).transform;
            Shape(row.bar.gameObject, "Bar");
            // The value label is named just after the stat, and the buttons after the stat plus
            // "-" or "+", such as "Motor+", which is what a tap command uses.
            row.value = Label(stats[i].ToString(), row.transform, 0.5f, 0, string.Empty);
            row.minus = Button<ButtonWithDelegate>(stats[i] + "-", row.transform, 2, 0, "-", 0.5f);
            row.plus = Button<ButtonWithDelegate>(stats[i] + "+", row.transform, 3, 0, "+", 0.5f);
        }
        // Reset is part of the anchored content, but BACK sits on the panel itself.
        Button<ResetCarParametrsButton>("ResetTuning", tuningContent, 3.5f, -2.5f, "RESET");
        BackTo(PanelOf(tuning), false);

        // Tutorial screens.
        Label("TutorialText1", tutorialPanel, 0, 1.6f, "HOLD GAS TO DRIVE, STEER WITH TILT OR BUTTONS");
        Label("TutorialText2", tutorialPanel, 0, 1.0f, "HAND BRAKE AND STEER TO DRIFT");
        Label("TutorialText3", tutorialPanel, 0, 0.4f, "DRIVE THROUGH EVERY CHECKPOINT");
        Button<GameplayButton>("StartTutorial", tutorialPanel, -2, -1, "START").type = GameplayButtonType.PLAY;
        Button<GameplayButton>("DontShowAgain", tutorialPanel, 2, -1, "DON'T SHOW AGAIN").type = GameplayButtonType.DONTSHOW;

        // Options.
        DropDownList graphics = DropDown("GraphicsList", optionsPanel, -2.5f, 1.8f, "GRAPHICS");
        DropDownList controls = DropDown("ControlsList", optionsPanel, 2.5f, 1.8f, "CONTROLS");
        // Each drop-down is given its items as a list of spacers; every item is a button that is a
        // child of the list.
        graphics.toShow = new ObjectWithSpacing[] { Item<GfxModeChooser>("Gfx", graphics), Item<SwitchLightsInMenu>("MenuLights", graphics) };
        controls.toShow = new ObjectWithSpacing[] { Item<ControlChooseMode>("Control", controls), Item<ChangeSteeringWheelSize>("WheelSizeOption", controls), Item<ChangeSteeringWheelAngle>("WheelAngleOption", controls) };
        Button<SoundEffectsOnOff>("SoundFx", optionsPanel, 0, -1.4f, "SOUND FX");
        BackTo(optionsPanel, false);

        // Shop: two pages of products and the reward videos.
        Cash(shopPanel, -3.5f, 2.2f);
        ListInStore pages = Obj("ShopPages", shopPanel).AddComponent<ListInStore>();
        pages.NextButton = Button<NextPreviousChooser>("NextPage", shopPanel, 3.5f, -1.4f, "NEXT PAGE >");
        pages.PreviosButton = Button<NextPreviousChooser>("PreviousPage", shopPanel, -3.5f, -1.4f, "< PREVIOUS PAGE");
        pages.PreviosButton.type = NextPreviousChooserType.PREVIOUS;
        // Products are taken in their enum order. The two pages hold three and two, so the layout
        // fits five products.
        ShopController.ShopProductsEnum[] products = (ShopController.ShopProductsEnum[])Enum.GetValues(typeof(ShopController.ShopProductsEnum));
        pages.allLists = new ListInStoreEntity[] { new ListInStoreEntity(), new ListInStoreEntity() };
        pages.allLists[0].allObjects = new GameObject[3];
        pages.allLists[1].allObjects = new GameObject[2];
        for (int i = 0; i < products.Length; i++)
        {
            // Product i goes on page i / 3, in slot i % 3, at y = 1.4 − 0.7 × slot. For example, i
            // = 4 is page 1, slot 1, at y 0.7.
            ShopButton product = Button<ShopButton>(products[i].ToString(), pages.transform, 0, 1.4f - 0.7f * (i % 3), products[i].ToString().ToUpper());
            product.product = products[i];
            product.price_textMesh = Label(products[i] + "Price", product.transform, 2.5f, 0, string.Empty);
            // Only products on the second page get a "+BONUS" label.
            if (i >= 3)
            {
                ShowBonus bonus = product.gameObject.AddComponent<ShowBonus>();
                bonus.objects_to_show_on_bonus = new GameObject[] { Label(products[i] + "Bonus", product.transform, -2.5f, 0, "+BONUS").gameObject };
            }
            pages.allLists[i / 3].allObjects[i % 3] = product.gameObject;
        }
        Video("VideoCash", shopPanel, -2.5f, -2.0f, WatchVideo.VideoEarnType.CASH, "+100 CASH");
        Video("VideoBulletTime", shopPanel, 2.5f, -2.0f, WatchVideo.VideoEarnType.BULLET_TIME, "+100 BULLET TIME");
        BackTo(shopPanel, false);

        BuildSummary(summary, PanelOf(summary), levelChoose);

        // The root is activated last, so every component wakes with all its references already in
        // place.
        sceneRoot.SetActive(true);
    }

    static Allert Alert(string name, Transform hud, float y)
    {
        Allert a = Hidden(name, hud, 0, y).AddComponent<Allert>();
        a.text = Label(name + "Text", a.transform, 0, 0, string.Empty);
        a.extraText = Label(name + "Extra", a.transform, 0.5f, 0, string.Empty);
        return a;
    }

    static DropDownList DropDown(string name, Transform parent, float x, float y, string label)
    {
        DropDownList list = Button<DropDownList>(name, parent, x, y, label);
        // The list's own spacer has 0.2 below it, and its top anchor sits 0.3 below the button.
        list.gameObject.AddComponent<ObjectWithSpacing>().down = 0.2f;
        list.up_anchor = Obj(name + "Top", list.transform, 0, -0.3f);
        list.cursor = Obj(name + "Cursor", list.transform);
        return list;
    }

    static ObjectWithSpacing Item<T>(string name, DropDownList list) where T : Component
    {
        T item = Button<T>(name, list.transform, 0, 0, name.ToUpper());
        ObjectWithSpacing spacing = item.gameObject.AddComponent<ObjectWithSpacing>();
        // Each item has 0.3 above and below it.
        spacing.up = spacing.down = 0.3f;
        return spacing;
    }

    static Spoot SpootPrefab()
    {
        GameObject go = Obj("Checkpoint", prefabs);
        Spoot spoot = go.AddComponent<Spoot>();
        // The flag stands 2 units above the checkpoint; the template lies under prefabs, so it
        // stays inactive.
        spoot.choragiew = Obj("Flag", go.transform, 0, 2);
        Shape(spoot.choragiew, "Flag");
        spoot.sign = Obj("Sign", go.transform);
        spoot.sign.AddComponent<MeshFilter>();
        Shape(spoot.sign, "Sign");
        spoot.sign.AddComponent<MeshSpoot>();
        return spoot;
    }

    static void BuildRims(Transform managers)
    {
        RimsContainer rims = Obj("Rims", managers).AddComponent<RimsContainer>();
        // Five wheel meshes and five diameters are matched by index: 15in goes with 0.8 and 19in
        // with 1.0.
        string[] sizes = { "15in", "16in", "17in", "18in", "19in" };
        foreach (string size in sizes)
        {
            Mesh m = new Mesh();
            m.name = size;
            rims.WheelMesh.Add(m);
        }
        rims.RimsDimeter = new List<float> { 0.8f, 0.85f, 0.9f, 0.95f, 1f };
        string[][] groups = { new string[] { "Classic", "Spokes" }, new string[] { "Star", "Mesh", "Racing" } };
        for (int g = 0; g < groups.Length; g++)
        {
            RimsGroup group = new RimsGroup();
            group.id_prefs = group.id_menu = g;
            group.default_item = true;
            group.price = 0;
            // A rim's id is its place in its group: RimsContainer loads it as that.
            for (int id = 0; id < groups[g].Length; id++)
            {
                Rim rim = new Rim();
                rim.rim = Obj(groups[g][id], prefabs);
                Shape(rim.rim, "Steel");
                rim.id_prefs = rim.id_menu = id;
                // Price is 500 + 500 × group + 250 × id: Classic 500, Spokes 750, Star 1000, Mesh
                // 1250, Racing 1500. Only Classic is a default.
                rim.price = 500 + 500 * g + 250 * id;
                rim.default_item = g == 0 && id == 0;
                group.objects_in_group.Add(rim);
                // Each rim is added both to its group and to the container's flat list.
                rims.rims.Add(rim);
            }
            rims.groupe_of_rims.Add(group);
        }
        RimsColorContainer colours = Obj("RimColours", managers).AddComponent<RimsColorContainer>();
        string[] materials = { "Silver", "Black", "Gold", "Chrome" };
        for (int i = 0; i < materials.Length; i++)
        {
            RimMaterial m = new RimMaterial();
            m.material = Paint(materials[i]);
            m.id_prefs = m.id_menu = i;
            // Rim colour prices run 0, 300, 600 and 900; Silver is the default.
            m.price = 300 * i;
            m.default_item = i == 0;
            colours.rimsColors.Add(m);
        }
    }

    static void BuildCars()
    {
        // The container sits at z -2000, the showroom's position, and the garage turntable finds
        // it by the name "Cars".
        CarsContainer container = Obj("Cars", root, 0, 0, -2000).AddComponent<CarsContainer>();
        string[] names = { "Hatch", "Coupe", "Muscle", "Super" };
        // Hatch is free and the default car; the others cost 3000, 6000 and 12000.
        int[] prices = { 0, 3000, 6000, 12000 };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject go = Obj(names[i], container.transform);
            Rigidbody body = go.AddComponent<Rigidbody>();
            body.mass = 1000;
            CarParametrs parameters = go.AddComponent<CarParametrs>();
            go.AddComponent<CarControl>();
            go.AddComponent<DriftOutput>();
            CarSound sound = go.AddComponent<CarSound>();
            sound.source = go.AddComponent<AudioSource>();
            BackLights lights = go.AddComponent<BackLights>();
            // "BackLights" and "Body" are found by these names in Program's car line, which reads
            // their active state and material.
            lights.lights = Obj("BackLights", go.transform, 0, 0.5f, -2);
            Shape(lights.lights, "Red light");
            GameObject bodyMesh = Obj("Body", go.transform, 0, 0.5f);
            Shape(bodyMesh, "Body");
            CarVisual visual = go.AddComponent<CarVisual>();
            // Wheels sit ±0.8 to the sides and ±1.3 forward and back, with the front-left one read
            // for rims and wheel mesh.
            visual.MeshFL = Wheel("WheelFL", go.transform, -0.8f, 1.3f);
            visual.MeshFR = Wheel("WheelFR", go.transform, 0.8f, 1.3f);
            visual.MeshRL = Wheel("WheelRL", go.transform, -0.8f, -1.3f);
            visual.MeshRR = Wheel("WheelRR", go.transform, 0.8f, -1.3f);
            Obj("CameraRear", go.transform, 0, 1.5f, -1);
            Obj("CameraTire", go.transform, 1.2f, 0.4f, 1);
            Obj("CameraFront", go.transform, 0, 1.2f, 2);

            // The true argument lets CreateInstance use a parameterless constructor that is not
            // public.
            Car car = (Car)Activator.CreateInstance(typeof(Car), true);
            car.car = parameters;
            car.id_prefs = car.id_menu = i;
            car.price = prices[i];
            car.default_item = i == 0;
            car.setOnCar = false;
            // Only Muscle, index 2, is marked big.
            car.isBig = i == 2;
            container.cars.Add(car);

            ChangeCarpaint paints = go.AddComponent<ChangeCarpaint>();
            // Every paint is given the Body object; prices are 0, 200, 400 and 600, and White is
            // the default.
            paints.gfxObject_carpaint = new GameObject[] { bodyMesh };
            string[] colours = { "White", "Red", "Blue", "Black" };
            for (int c = 0; c < colours.Length; c++)
            {
                CarPaint paint = new CarPaint();
                paint.material = Paint(colours[c]);
                paint.car = parameters;
                paint.id_prefs = paint.id_menu = c;
                paint.price = 200 * c;
                paint.default_item = c == 0;
                paints.carPaints.Add(paint);
            }
            CarUpgrades upgrades = go.AddComponent<CarUpgrades>();
            Transform kit = Obj("BodyKit", go.transform).transform;
            string[] kits = { "Stock", "Spoiler", "WideBody" };
            for (int k = 0; k < kits.Length; k++)
            {
                CarUpgrade upgrade = new CarUpgrade();
                // Each upgrade is one child of BodyKit, named Stock, Spoiler or WideBody. Heights
                // are 0, 0.1 and 0.2 and prices 0, 800 and 1600.
                upgrade.meshes = new GameObject[] { Obj(kits[k], kit) };
                upgrade.height = 0.1f * k;
                upgrade.car = parameters;
                upgrade.id_prefs = upgrade.id_menu = k;
                upgrade.price = 800 * k;
                upgrade.default_item = k == 0;
                upgrades.upgrades.Add(upgrade);
            }
        }
    }

    static Transform Wheel(string name, Transform car, float x, float z)
    {
        // Wheels sit at height 0.3, each with a MeshFilter whose mesh name the car line prints.
        GameObject wheel = Obj(name, car, x, 0.3f, z);
        wheel.AddComponent<MeshFilter>();
        return wheel.transform;
    }

    // Season 0 is the tutorial; the last season is the placeholder for levels to come. Each level's
    // checkpoints lie in a line ahead of its start point.
    static LevelsManager BuildLevels()
    {
        LevelsManager manager = Obj("Levels", root).AddComponent<LevelsManager>();
        GameObject track = Obj("Track", manager.transform);
        manager.Enviroments.Add(track);
        manager.DefaultStartPosition = Obj("DefaultStart", manager.transform).transform;
        // The arrays are matched by season. The length of each scoreNeeded row sets the level
        // count: Tutorial 1, Harbour 3, Mountain 2, Soon 1. Mountain unlocks at 20 points and Soon
        // at 100; free ride opens at 105 in Harbour and 130 in Mountain.
        int[][] scoreNeeded = { new int[] { 0 }, new int[] { 0, 0, 110 }, new int[] { 0, 125 }, new int[] { 0 } };
        string[] names = { "Tutorial", "Harbour", "Mountain", "Soon" };
        int[] pointsToUnlock = { 0, 0, 20, 100 };
        int[] freeRide = { 0, 105, 130, 0 };
        for (int s = 0; s < names.Length; s++)
        {
            Season season = Obj(names[s], manager.transform).AddComponent<Season>();
            season.id = s;
            season.tutorial = s == 0;
            season.enviro = track;
            season.PointsToUnlock = pointsToUnlock[s];
            season.Score_Needed_To_Unlock_FreeRide = freeRide[s];
            manager.seasons.Add(season);
            for (int l = 0; l < scoreNeeded[s].Length; l++)
            {
                // Levels lie 1000 apart per season and 300 per level, so "Harbour2" is at x 1300.
                // Level ids start again at 0 in each season.
                Level level = Obj(names[s] + (l + 1), season.transform, 1000 * s + 300 * l, 0, 0).AddComponent<Level>();
                level.id = l;
                level.type = s == 0 ? LevelType.Tutorial : LevelType.DriftBurner;
                level.scoreNeeded = scoreNeeded[s][l];
                // Star thresholds rise with the level's place: level 0 needs 2, 4 and 6, and level
                // 1 needs 3, 5 and 7.
                level.stars = new int[] { 2 + l, 4 + l, 6 + l };
                level.revenue = new int[] { 100, 200, 400 };
                level.DriftBurnerSpootCount = 3;
                level.startPoint = Obj("Start", level.transform).transform;
                DummiesForSpoots dummies = Obj("Checkpoints", level.transform).AddComponent<DummiesForSpoots>();
                dummies.sort = true;
                // The tutorial has 3 checkpoint dummies and other levels 8, set 25 units apart
                // along z from z 25; the first is recorded as first.
                int count = s == 0 ? 3 : 8;
                for (int d = 0; d < count; d++)
                {
                    GameObject dummy = Obj("Dummy" + d, dummies.transform, 0, 0, 25 * (d + 1));
                    dummy.tag = "dummy";
                    if (d == 0) dummies.first = dummy.transform;
                }
                level.dummies = dummies;
                // Season 0 has one level, so the manager's tutorial is always Tutorial1.
                if (s == 0) manager.tutorial = level;
            }
        }
        return manager;
    }

    static void BuildLevelChoose(Transform panel, LevelsManager levels, CameraMenuParametrs tutorial)
    {
        Transform content = Anchored(panel);
        MenuController_LevelChoose menu = content.gameObject.AddComponent<MenuController_LevelChoose>();
        // The season title and place go on the panel itself, not the anchored content, so they
        // exist before the content wakes.
        menu.SeasonTittle = Label("SeasonTitle", panel, 0, 2.6f, string.Empty).gameObject.AddComponent<TextPrint>();
        menu.SeasonEviromentName = Label("SeasonPlace", panel, 0, 2.3f, string.Empty).gameObject.AddComponent<TextPrint>();
        menu.NextButton = Button<NextPreviousChooser>("NextSeason", content, 3.5f, 2.2f, "NEXT SEASON >");
        menu.PreviousButton = Button<NextPreviousChooser>("PreviousSeason", content, -3.5f, 2.2f, "< PREVIOUS SEASON");
        menu.PreviousButton.type = NextPreviousChooserType.PREVIOUS;
        Label("SeasonScoreLabel", content, -3.5f, 1.8f, "SEASON SCORE");
        menu.SeasonScoreText = Label("SeasonScore", content, -2, 1.8f, string.Empty);
        Label("WorldLabel", content, 1.5f, 1.8f, "WORLD: SEASON / TOTAL");
        menu.WorldSeasonScore = Label("WorldSeasonScore", content, 3.2f, 1.8f, string.Empty);
        menu.WorldTotalScore = Label("WorldTotalScore", content, 4.2f, 1.8f, string.Empty);
        // The locked and unlocked season panels both start active; the level-choose controller is
        // given both.
        menu.LockedSeasonPanel = Obj("SeasonLocked", content);
        menu.SeasonTuUnlockText = Label("SeasonUnlock", menu.LockedSeasonPanel.transform, 0, 0.5f, string.Empty);
        menu.UnlockedSeasonPanel = Obj("SeasonUnlocked", content);
        Transform unlocked = menu.UnlockedSeasonPanel.transform;
        menu.Button_TimeAtackMode = Button<ButtonWithDelegate>("TimeAttack", content, -2, 1.2f, "TIME ATTACK");
        menu.Button_FreeRide = Button<ButtonWithDelegate>("FreeRide", content, 2, 1.2f, "FREE RIDE");
        menu.FreeRideTuUnlockText = Label("FreeRideUnlock", content, 2, 0.9f, string.Empty);
        menu.gamePlayButton = Button<GameplayButton>("Go", unlocked, 0, -1.6f, "GO!");
        menu.Center = Obj("Center", content);
        menu.Offset = Obj("Offset", content, -1.5f, 0);
        menu.Tutorial = tutorial.gameObject;
        menu.SeasonPanels = new List<GameObject>();
        // One level panel per season, all at the same point, in the order of levels.seasons.
        foreach (Season season in levels.seasons)
            menu.SeasonPanels.Add(Obj("Season" + season.id + "Levels", unlocked, 0, 0.2f));
        menu.DealPanel = Obj("Deal", content, 0, -0.8f);
        Label("DealLabel", menu.DealPanel.transform, -3.5f, 0, "STAR REWARDS");
        menu.Deal_star1 = DealStar(menu.DealPanel.transform, 1);
        menu.Deal_star2 = DealStar(menu.DealPanel.transform, 2);
        menu.Deal_star3 = DealStar(menu.DealPanel.transform, 3);
        WatchVideo extra = Video("VideoExtraTime", content, 3.5f, -2.5f, WatchVideo.VideoEarnType.EXTRA_TIME, "+15 S IN THE NEXT RACE");
        extra.self = true;
        BackTo(panel, false);

        // The level tile template is hidden under prefabs. Its number, LOCKED and SOON labels
        // overlap at y 0.3, and the record sits below them.
        GameObject tile = Hidden("Level", prefabs);
        tile.AddComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 0.05f);
        ChooseLevel choose = tile.AddComponent<ChooseLevel>();
        tile.AddComponent<DelegateButton>().ObjectWith_IDelegateForButton = tile;
        choose.border = Obj("Border", tile.transform).AddComponent<Border>();
        Shape(choose.border.gameObject, "Border");
        choose.number = Label("Number", tile.transform, 0, 0.3f, string.Empty);
        choose.locker = Label("Locked", tile.transform, 0, 0.3f, "LOCKED").gameObject;
        choose.wip = Label("ComingSoon", tile.transform, 0, 0.3f, "SOON").gameObject;
        choose.leaderBoardText = Label("Record", tile.transform, 0, -0.2f, string.Empty).gameObject.AddComponent<LeaderBoardText>();
        choose.leaderBoardText.type = LeaderBoardTextType.SPECIFIED;
        Stars(choose.leaderBoardText.gameObject, 0.25f, 0.15f);
        menu.LevelPrefab = choose;
    }

    static Cash_or_Bullet_Text DealStar(Transform deal, int star)
    {
        // x = -2.5 + 1.6 × star puts the stars at -0.9, 0.7 and 2.3, and the prefix is that many
        // asterisks.
        Cash_or_Bullet_Text text = Label("DealStar" + star, deal, -2.5f + 1.6f * star, 0, string.Empty).gameObject.AddComponent<Cash_or_Bullet_Text>();
        text.type = ItemAmountType.AMOUNT;
        text.prefix = new string('*', star);
        return text;
    }

    // The summary's pages: results, the bullet-time notice, more games, a new season.
    static void BuildSummary(CameraMenuParametrs summary, Transform panel, CameraMenuParametrs levelChoose)
    {
        // The pages sit 5 units in front of the summary pose, like a menu panel. When they run
        // out, the controller's end camera is level choose.
        ContinueMenuControler controller = Obj("Pages", summary.transform, 0, 0, 5).AddComponent<ContinueMenuControler>();
        summary.continueMenuControler = controller;
        controller.cameraOnEnd = levelChoose;
        NotificationTypeInMenu[] types = { NotificationTypeInMenu.DEFAULT, NotificationTypeInMenu.ACHIEVEMENT_IS_COMPLETED, NotificationTypeInMenu.MOREGAMES, NotificationTypeInMenu.QUALIFICATION };
        string[] names = { "ResultsPage", "BulletTimePage", "MoreGamesPage", "NewSeasonPage" };
        controller.Menus = new ObjectOfContinueMenu[types.Length];
        for (int i = 0; i < types.Length; i++)
        {
            // Pages are hidden and matched to the types by index: results, then bullet time, more
            // games and new season.
            controller.Menus[i] = Hidden(names[i], summary.transform, 0, 0, 5).AddComponent<ObjectOfContinueMenu>();
            controller.Menus[i].type = types[i];
        }
        Transform results = controller.Menus[0].transform;
        Label("ScoreLabel", results, -2, 1.8f, "SCORE");
        Stars(Board("NewScore", results, 0, 1.8f, LeaderBoardTextType.NEW).gameObject);
        Label("RecordLabel", results, -2, 1.2f, "RECORD");
        Stars(Board("RecordScore", results, 0, 1.2f, LeaderBoardTextType.CURRENT).gameObject);
        GameObject timeAttack = Obj("TimeAttackResults", results);
        results.gameObject.AddComponent<SummaryControler>().OnTimeAtackObject = timeAttack;
        Label("DealBonusLabel", timeAttack.transform, -2, 0.6f, "STAR BONUS");
        Board("DealBonus", timeAttack.transform, 0, 0.6f, LeaderBoardTextType.DEAL);
        GameplayScoreTextType[] scoreTypes = { GameplayScoreTextType.CASH, GameplayScoreTextType.DRIFT, GameplayScoreTextType.SPIN };
        string[] scoreLabels = { "CASH EARNED", "DRIFT", "SPIN" };
        // Cash, drift and spin rows at y 0, -0.6 and -1.2.
        for (int i = 0; i < scoreTypes.Length; i++)
        {
            Label(scoreTypes[i] + "Label", results, -2, -0.6f * i, scoreLabels[i]);
            GamplayStaticScoreText score = Obj(scoreTypes[i] + "Score", results, 0, -0.6f * i).AddComponent<GamplayStaticScoreText>();
            score.gameObject.AddComponent<TextMesh>();
            score.type = scoreTypes[i];
        }
        ShowAdvert interstitial = Obj("Interstitial", results).AddComponent<ShowAdvert>();
        // The results page is where the interstitial advert is shown; it is one of the overlays
        // Program's screen print counts.
        interstitial.type = ShowAdvertType.PLAYHAVEN_INTERSTITIAL;

        Transform bullet = controller.Menus[1].transform;
        Label("OutOfBulletTime", bullet, 0, 1.2f, "YOU ARE OUT OF BULLET TIME");
        Video("VideoBulletTimeRefill", bullet, 0, 0.4f, WatchVideo.VideoEarnType.BULLET_TIME, "+100 BULLET TIME");
        Transform more = controller.Menus[2].transform;
        Label("MoreGames", more, 0, 1.2f, "MORE GAMES");
        ShowAdvert moreGames = Obj("MoreGamesAdvert", more).AddComponent<ShowAdvert>();
        moreGames.type = ShowAdvertType.MOREGAMES;
        Label("NewSeason", controller.Menus[3].transform, 0, 1.2f, "NEW SEASON UNLOCKED!");

        // Next, back and skip go on the summary panel, not on a page, so they stay whichever page
        // is shown.
        Button<ChangeContinueMenuButton>("Next", panel, 3.5f, -2.5f, "NEXT >");
        Button<ChangeContinueMenuButton>("Previous", panel, 0, -2.5f, "< BACK").type = ChangeContinueMenuButtonType.BACK;
        Button<ChangeContinueMenuButton>("Skip", panel, -3.5f, -2.5f, "SKIP").type = ChangeContinueMenuButtonType.SKIP;
    }

    static LeaderBoardText Board(string name, Transform parent, float x, float y, LeaderBoardTextType type)
    {
        LeaderBoardText text = Label(name, parent, x, y, string.Empty).gameObject.AddComponent<LeaderBoardText>();
        text.type = type;
        return text;
    }
}
