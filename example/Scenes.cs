// The game's scenes, laid out as their scene files would be: the game's own scripts on plain objects
// with their fields wired, and each button's OnClick list. Art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Registers the scenes in build order.</summary>
    public static void Register()
    {
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("MissionSelection", MissionSelection);
        SceneManager.AddScene("PlayScene", PlayScene);
        SceneManager.AddScene("Race", Race);
    }

    /// <summary>
    /// Parents with worldPositionStays false, so x, y and z are offsets from the parent, or world
    /// position for a root; x is the third argument, so Make("MenuCamera", null, 600) puts the
    /// camera at x 600.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Builds a button as a scene file would: an Image, a Button and, when a target is given, one
    /// OnClick entry that calls the named method on it with the given arguments. A null target, as
    /// for the driving buttons, leaves OnClick empty.
    /// </summary>
    static GameObject Button(string name, GameObject parent, Object target, string method, params object[] args)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (target != null)
            button.onClick.AddListener(target, method, args);
        return go;
    }

    /// <summary>
    /// The collider is added before the script, with isTrigger as given; the engine sends
    /// OnTriggerEnter when either of two touching colliders is a trigger and OnCollisionEnter
    /// otherwise.
    /// </summary>
    static T Collide<T>(GameObject go, bool trigger) where T : Component
    {
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go.AddComponent<T>();
    }

    static GameObject Explosion(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        // Both explosion scripts start disabled; enabling Detonator is what sets the explosion
        // off, so it fires only when game code switches it on.
        go.AddComponent<Detonator>().enabled = false;
        go.AddComponent<DetonatorForce>().enabled = false;
        return go;
    }

    // Made in every scene: the sound object keeps itself across loads, the ads objects are the scene's.
    static void Common()
    {
        GameObject sound = Make("Sound");
        SoundController sc = sound.AddComponent<SoundController>();
        sc.buttonClickClip = new AudioClip { name = "ButtonClick" };
        sc.mainMenuBg = new AudioClip { name = "MenuMusic" };
        sc.mainMenuBg1 = new AudioClip { name = "VoiceWelcome" };
        sc.ingameBg = new AudioClip { name = "GameMusic" };
        sc.cashCollect = new AudioClip { name = "CashCollect" };
        // Only the menu source is given its clip here; the game and other sources start with none.
        sc.audioMainMenu = Make("MenuAudio", sound).AddComponent<AudioSource>();
        sc.audioMainMenu.clip = sc.mainMenuBg;
        sc.audioIngame = Make("GameAudio", sound).AddComponent<AudioSource>();
        sc.audioOthers = Make("OtherAudio", sound).AddComponent<AudioSource>();
        sound.AddComponent<Fading>().fadeOutTexture = new Texture2D { name = "Black" };
        GameObject ads = Make("Ads");
        ads.tag = "Admob";
        ads.AddComponent<IntegrationManager>();
        AdColonySettings adColony = Make("AdColony").AddComponent<AdColonySettings>();
        adColony.version = "1.0";
        adColony.Android_appId = "app-id";
        adColony.Android_zoneId1 = "zone-id";
    }

    static void MainMenu()
    {
        Common();
        // The camera starts at x 600, the spot of anchor 6 (6 × 100), and is set to that anchor's
        // position again once the showroom is built.
        GameObject cam = Make("MenuCamera", null, 600);
        GameObject ui = Make("UI");
        UIController uiController = ui.AddComponent<UIController>();
        uiController.mainCam = cam;
        uiController.overlayObj = Make("Overlay", ui);
        // Screens and anchors pair up by index: PanelList[i] is screen i under the UI, and
        // PanelPosList[i] is a spot at x = i × 100 that goes with it.
        uiController.PanelList = new GameObject[8];
        uiController.PanelPosList = new GameObject[8];
        GameObject anchors = Make("Anchors");
        for (int i = 0; i < 8; i++)
        {
            // Only screen 0 (the top bar) and screen 6 (the showroom) start active; the other six
            // start hidden.
            uiController.PanelList[i] = Make("Screen" + i, ui, 0, 0, 0, i == 0 || i == 6);
            uiController.PanelPosList[i] = Make("Anchor" + i, anchors, i * 100);
        }
        GameObject top = uiController.PanelList[0];
        UIHandler handler = Make("UIHandler").AddComponent<UIHandler>();

        TopBarUI topBar = Make("TopBar", top).AddComponent<TopBarUI>();
        topBar.cam = cam;
        topBar.totalCash_txt = Label("CashLabel", top).gameObject;
        topBar.storeUI = Make("Store", top, 0, 0, 0, false);
        InAppScreenUI store = topBar.storeUI.AddComponent<InAppScreenUI>();
        store.cam = cam;
        // One back button serves both the top bar and the store, so the same object is assigned to
        // both, and it starts hidden.
        topBar.backBtn = store.backBtn = Button("StoreBack", top, store, "BackBtn");
        topBar.backBtn.SetActive(false);
        // Coins are bought through the store's script, the no-ads pack through the top bar's; each
        // passes its product id as the single argument.
        Button("BuyCoinsButton", topBar.storeUI, store, "PurchaseConsumable", "coins_pack");
        Button("NoAdsButton", topBar.storeUI, topBar, "PurchaseNonConsumable", "remove_ads");
        topBar.MoreGamesPanel = Make("MoreGames", top, 0, 0, 0, false);
        // The More Games back button is held by UIHandler, not by the top bar, though it calls the
        // top bar's ExitMoreGamePanel; it also starts hidden.
        handler.backMoreGame = Button("MoreGamesBack", top, topBar, "ExitMoreGamePanel");
        handler.backMoreGame.SetActive(false);
        Button("StoreButton", top, topBar, "StoreBtnPressed");
        Button("MoreGamesButton", top, topBar, "MoreGames");
        Button("DailyBonusButton", top, topBar, "dailyBonus");
        Button("RateUsButton", top, topBar, "RateUs");
        Button("WatchVideoButton", top, topBar, "WatchVideo");

        // The daily reward pack: its popup holds the purchase page and the daily page.
        CheckDailyInapp daily = Make("DailyCheck").AddComponent<CheckDailyInapp>();
        // The same hidden popup is both CheckDailyInapp's DailyInapp and the top bar's dailybonus,
        // so both scripts refer to one object.
        daily.DailyInapp = topBar.dailybonus = Make("DailyPopup", top, 0, 0, 0, false);
        DailyInAppUiController popup = daily.DailyInapp.AddComponent<DailyInAppUiController>();
        daily.InApp_Popup = Make("PurchasePage", daily.DailyInapp);
        daily.daily_Popup = Make("DailyPage", daily.DailyInapp);
        Button("BuyPackButton", daily.InApp_Popup, popup, "PurchaseConsumable", "daily_pack");
        Button("CloseButton", daily.DailyInapp, popup, "ClosePress");
        Button("DailyPackButton", top, daily, "OpenDailyInApp");
        // Engine.Prefab takes CoinsEffect out of the scene, so show never lists it and it appears
        // only as copies made with Instantiate.
        popup.CoinsEffect = Engine.Prefab(Make("CoinsEffect"));
        // RewardAmount and RewardImages line up by index with the days: index 0 is Day1 with 50,
        // and index 6 is Day7 with 500.
        popup.RewardAmount = new List<int> { 50, 100, 150, 200, 250, 300, 500 };
        popup.RewardImages = new List<Button>();
        for (int day = 1; day <= 7; day++)
        {
            // Each day button calls its own method, named by day number, so Day3 calls
            // RewardCollected_Day3; it carries a hidden Collected child and an empty Amount label.
            GameObject dayButton = Button("Day" + day, daily.daily_Popup, popup, "RewardCollected_Day" + day);
            Make("Collected", dayButton, 0, 0, 0, false);
            Label("Amount", dayButton);
            popup.RewardImages.Add(dayButton.GetComponent<Button>());
        }

        // The showroom: seven cars with their stats, prices, buy button, lock and race button.
        GameObject room = uiController.PanelList[6];
        VehicleSelection showroom = Make("Showroom", room).AddComponent<VehicleSelection>();
        showroom.ui_Controller = uiController;
        showroom.vehicleBtn = Make("VehicleButton", room, 0, 0, 0, false);
        showroom.price_txt = Label("Price", room).gameObject;
        showroom.BuyBtn = Button("BuyButton", room, showroom, "VehiclePurchasedPressed");
        showroom.raceBtn = Button("RaceButton", room, showroom, "PlayBtnPressed");
        showroom.lockImg = Make("Lock", room);
        showroom.unlockAllBtn = Button("UnlockAllButton", room, showroom, "UnlockAllBtn");
        Button("LeftArrow", room, showroom, "LeftArrowPressed");
        Button("RightArrow", room, showroom, "RightArrowPressed");
        Button("BackButton", room, showroom, "BackBtnPressed");
        // Prices line up with vehicleList: car 0 is free and car i costs i × 1000, so Car6 costs
        // 6000.
        showroom.vehiclePrice_val = new float[] { 0, 1000, 2000, 3000, 4000, 5000, 6000 };
        showroom.vehicleList = new GameObject[7];
        showroom.vehicleStatsList = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // Only Car0 starts visible, while all seven stats objects start active.
            showroom.vehicleList[i] = Make("Car" + i, room, 0, 0, 0, i == 0);
            showroom.vehicleStatsList[i] = Make("Stats" + i, room);
            // Stats grow with the index: Car0 reads Speed 120 and Armor 40, and Car6 reads Speed
            // 240 and Armor 100.
            Label("Speed", showroom.vehicleStatsList[i], "Speed " + (120 + 20 * i));
            Label("Armor", showroom.vehicleStatsList[i], "Armor " + (40 + 10 * i));
        }
        cam.transform.position = uiController.PanelPosList[6].transform.position;
        // Screen 7 gets the same stage list that MissionSelection builds, with its back button
        // named StagesBackButton so that a lookup by name does not hit the showroom's BackButton.
        Stages(uiController.PanelList[7], "StagesBackButton");

        Make("Turntable").AddComponent<Rotaion>();
        Tiling backdrop = Make("Backdrop").AddComponent<Tiling>();
        backdrop.rend = backdrop.gameObject.AddComponent<Renderer>();
        Make("Slider", null, 0, 10).AddComponent<FollowSlider>().target = cam.transform;
        Make("Heli", null, 0, 50).AddComponent<Heli>();
    }

    static void MissionSelection()
    {
        Common();
        // With a null parent, the stage list is a top-level object of its own.
        Stages(null, "BackButton");
    }

    // The stage list, in MissionSelection and on the main menu's screen 7.
    static void Stages(GameObject parent, string backName)
    {
        LevelUIController levels = Make("Levels", parent).AddComponent<LevelUIController>();
        levels.loadingPanel = Make("Loading", parent, 0, 0, 0, false);
        levels.stagesArray = new GameObject[4];
        for (int i = 0; i < 4; i++)
            levels.stagesArray[i] = Make("Stage" + (i + 1) + "Lock", Button("Stage" + (i + 1), levels.gameObject, levels, "Play"));
        Button(backName, levels.gameObject, levels, "BackClicked");
    }

    static void PlayScene()
    {
        Common();
        GameSceneController scene = Make("GameScene").AddComponent<GameSceneController>();
        // Each per-level array has one entry, index 0 for level 1; its enemy count of 2 matches
        // the two enemies built below.
        scene.TotalNoOfEnemiesInEachLevel = new[] { 2 };
        scene.TotalTimeToCompleteLevel = new[] { 120 };
        scene.MissionWisePlayerPosition = new[] { Make("StartPoint").transform };
        scene.Finish = Make("Finish", null, 0, 0, 0, false);

        // The cash pack an enemy drops.
        GameObject cash = Engine.Prefab(Make("CashPack"));
        // The drop is a prefab with CashPack as its root and MoneyStack as a trigger child
        // carrying MoneyPack, which destroys its root, so collecting removes the whole copied
        // pack.
        Collide<MoneyPack>(Make("MoneyStack", cash), true);

        // Level 1: two enemies, the second shown when the first is destroyed.
        GameObject level = Make("Level1", null, 0, 0, 0, false);
        level_Script enemies = level.AddComponent<level_Script>();
        enemies.Enemy = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Enemies stand at z 40 and 70 (40 + 30 × i), and only Enemy1 starts active, inside a
            // level object that itself starts hidden.
            GameObject enemy = Make("Enemy" + (i + 1), level, 0, 0, 40 + 30 * i, i == 0);
            enemy.tag = "Enemy";
            enemy.AddComponent<BoxCollider>();
            Destroyer destroyer = enemy.AddComponent<Destroyer>();
            // Destroyer starts disabled; it is wired to each script and part on the enemy.
            destroyer.enabled = false;
            destroyer.rccCarControllerV3 = enemy.AddComponent<RCC_CarControllerV3>();
            destroyer.enemyControlller = enemy.AddComponent<EnemyController>();
            destroyer.mapMarker = enemy.AddComponent<MapMarker>();
            destroyer.anim = enemy.AddComponent<Animator>();
            destroyer.rccAICarController = enemy.AddComponent<RCC_AICarController>();
            destroyer.rccCameraConfig = enemy.AddComponent<RCC_CameraConfig>();
            destroyer.explosionObj = Explosion("Enemy" + (i + 1) + "Explosion", enemy);
            destroyer.Obj = new[] { Make("Enemy" + (i + 1) + "Door", enemy), Make("Enemy" + (i + 1) + "Hood", enemy) };
            destroyer.cashPrefab = cash;
            // CashPrice is 500 for Enemy1 and 800 for Enemy2 (500 + 300 × i).
            destroyer.CashPrice = 500 + 300 * i;
            enemies.Enemy[i] = enemy;
        }
        scene.Level_Enemy = new[] { level };

        GameObject pickups = Make("Level1Pickups", null, 0, 0, 0, false);
        foreach (var (tag, x) in new[] { ("Sheild", 10), ("Missile", 20), ("Health", 30) })
            Collide<Collectable_Scripts>(Make(tag + "Pickup", pickups, x), true).tag = tag;
        scene.Level_Collectables = new[] { pickups };
        Mine mine = Collide<Mine>(Make("Mine", null, -10), true);
        mine.explosionObj = Explosion("MineExplosion", mine.gameObject);
        // The grenade's collider is not a trigger, so a touch with another non-trigger collider
        // sends OnCollisionEnter; the mine's is a trigger, so the mine gets OnTriggerEnter.
        Grenade grenade = Collide<Grenade>(Make("Grenade", null, -20), false);
        grenade.explosionObj = Explosion("GrenadeExplosion", grenade.gameObject);
        GameObject resetPoint = Make("ResetPoint", null, 0, 0, 100);
        resetPoint.tag = "ResetPlayerPos";
        // The reset point is a trigger 100 units along z, turned 90 degrees about y.
        resetPoint.transform.localEulerAngles = new Vector3(0, 90, 0);
        resetPoint.AddComponent<BoxCollider>().isTrigger = true;

        // The HUD.
        GameObject hud = Make("HUD");
        UIManager ui = hud.AddComponent<UIManager>();
        ui.UIParent = hud;
        // The health label is wired to GameSceneController, while the other labels belong to
        // UIManager.
        scene.health = Label("HealthLabel", hud);
        ui.TargetStatus_lbl = Label("TargetLabel", hud);
        ui.timer_lbl = Label("TimerLabel", hud);
        ui.cashCollect_lbl = Label("CashLabel", hud, "0");
        ui.missileCount_txt = Label("MissileLabel", hud);
        ui.EndingMsg_txt = Label("EndingMessage", hud);
        // The ending message's Text is switched off, so show omits its text until something
        // enables it.
        ui.EndingMsg_txt.enabled = false;
        ui.playerHealthSlider = Make("HealthBar", hud).AddComponent<Scrollbar>();
        ui.CoinEffectPos = Make("CoinEffectPos", hud);
        ui.coin_particle = Engine.Prefab(Make("CoinParticle"));
        ui.rccCarCamera = Make("CarCamera").AddComponent<RCC_Camera>();
        ui.controlpanel = Make("ControlPanel", hud, 0, 0, 0, false);
        Button("ButtonsControl", ui.controlpanel, ui, "ButtonsControl");
        Button("TiltControl", ui.controlpanel, ui, "TiltControl");
        Button("ControlSwitch", hud, ui, "ControlSwitchingBtnClicked");
        Button("PauseButton", hud, ui, "PauseBtnPressed");
        Button("RefreshButton", hud, ui, "RefreshBtn");
        ui.pausePanel = Make("PausePanel", hud, 0, 0, 0, false);
        EndPanelButtons(ui.pausePanel, true);
        // The two end panels are prefabs, and EndPanelButtons returns the panel it was given, so
        // one call both fills and assigns each of them.
        ui.LevelComppleteUI_Prefab = EndPanelButtons(Engine.Prefab(Make("LevelComplete")), false);
        ui.GameOverUI_Prefab = EndPanelButtons(Engine.Prefab(Make("GameOver")), false);

        // The on-screen buttons and the layout chooser with its slot placeholders.
        Control_Script control = ui.control = Make("Layouts", hud).AddComponent<Control_Script>();
        GameObject[] slots = new GameObject[8];
        string[] slotNames = { "GasSlot", "BrakeSlot", "RightSlot", "LeftSlot", "RFireSlot", "RMissileSlot", "LFireSlot", "LMissileSlot" };
        // Slot i sits at x = 100 × i and y -100, so GasSlot is at 0 and LMissileSlot at 700; the
        // fields below take the slots by index, so the order of slotNames fixes which slot each
        // field gets.
        for (int i = 0; i < 8; i++)
            slots[i] = Make(slotNames[i], hud, 100 * i, -100);
        control.Gas_ = slots[0];
        control.Brake_ = slots[1];
        control.Right_ = slots[2];
        control.Left_ = slots[3];
        control.R_Fire = slots[4];
        control.R_Missile = slots[5];
        control.L_Fire = slots[6];
        control.L_Missile = slots[7];
        // Gas, Brake, Right and Left have no OnClick entry; only Gas carries an RCC_UIController.
        control.Gas = Button("Gas", hud, null, null).GetComponent<Button>();
        control.Gas.gameObject.AddComponent<RCC_UIController>();
        control.Brake = Button("Brake", hud, null, null).GetComponent<Button>();
        control.Right = Button("Right", hud, null, null).GetComponent<Button>();
        control.Left = Button("Left", hud, null, null).GetComponent<Button>();
        control.Fire = Button("Fire", hud, ui, "GogaFire").GetComponent<Button>();
        control.Missile = Button("Missile", hud, ui, "MissileBtn").GetComponent<Button>();
        Button("AutoRight", control.gameObject, control, "AutoSpeed_Right");
        Button("AutoLeft", control.gameObject, control, "AutoSpeed_Left");
        Button("ManualRight", control.gameObject, control, "ManualSpeed_Right");
        Button("ManualLeft", control.gameObject, control, "ManualSpeed_Left");
        Button("CloseLayouts", control.gameObject, control, "close");

        // The cars the showroom offers, each a prefab.
        ui.PlayerList = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // Each car is a prefab tagged Player, the tag MoneyPack checks on touch, and it has a
            // collider and a Rigidbody.
            GameObject car = Engine.Prefab(Make("PlayerCar" + i));
            car.tag = "Player";
            car.AddComponent<BoxCollider>();
            car.AddComponent<Rigidbody>();
            PlayerController player = car.AddComponent<PlayerController>();
            player.rccCarController = car.AddComponent<RCC_CarControllerV3>();
            player.rccCarController.enabled = false;
            player.rccCarCameraConfig = car.AddComponent<RCC_CameraConfig>();
            player.weaponController = car.AddComponent<WeaponController>();
            player.sheild = Make("Shield", car, 0, 0, 0, false);
            // Launcher 0 is the gun, and launcher 1, flagged isFireMissile, is the missile
            // launcher.
            player.weaponLauncher = new[] { Make("Gun", car).AddComponent<WeaponLauncher>(), Make("MissileLauncher", car).AddComponent<WeaponLauncher>() };
            player.weaponLauncher[1].isFireMissile = true;
            // The reset button is a child of the car, so when a car is copied, the copy's OnClick
            // calls that copy's own PlayerController.
            Button("ResetButton", car, player, "RefreshClicked");
            ui.PlayerList[i] = car;
        }
    }

    static GameObject EndPanelButtons(GameObject panel, bool pause)
    {
        BaseUI baseUI = panel.AddComponent<BaseUI>();
        Button("ReplayButton", panel, baseUI, "Replay");
        Button("HomeButton", panel, baseUI, "Home");
        // The pause panel is the scene's own and is only hidden; the end panels are instances.
        Button("ResumeButton", panel, baseUI, pause ? "PauseResume" : "Resume");
        return panel;
    }

    static void Race()
    {
        Common();
        // Const.NoOfOpponents is 2, the number of AI cars listed below.
        Const.NoOfOpponents = 2;
        calculatePosition race = Make("RaceManager").AddComponent<calculatePosition>();
        race.cams = new GameObject[4];
        // The checkpoints mark the corners of a 100-unit square: 0 at (0,0,0), 1 at (100,0,0), 2
        // at (100,0,100) and 3 at (0,0,100).
        for (int i = 0; i < 4; i++)
            race.cams[i] = Make("Checkpoint" + i, null, i == 1 || i == 2 ? 100 : 0, 0, i >= 2 ? 100 : 0);
        GameObject car = Make("RaceCar");
        race.playerCars = new[] { car };
        race.totalAICars = new[] { Make("Opponent1", null, -5), Make("Opponent2", null, -10) };
        GameObject hud = Make("MenuUI");
        hud.tag = "menuUI";
        race.positionLabel = Label("PositionLabel", hud);
        race.lapsLabel = Label("LapsLabel", hud);
        race.wrongWay = Label("WrongWayLabel", hud);
        race.gameOverHealthLabel = Label("HealthLabel", hud);
        race.wrongWayImg = Make("WrongWayImage", hud, 0, 0, 0, false);
        race.counterSprites = new[] { Make("Count3", hud), Make("Count2", hud), Make("Count1", hud), Make("Go", hud) };
        foreach (string panel in new[] { "GameFinishPanel", "FinishPanel" })
        {
            GameObject prefab = Engine.Prefab(Make(panel));
            Label("Title", prefab, panel == "FinishPanel" ? "Car destroyed" : "Race over");
            // Each finish panel becomes a prefab registered in Resources under its own name, so
            // Resources.Load("FinishPanel") returns the one titled Car destroyed.
            Resources.Add(panel, prefab);
        }

        CarControlSettings chooser = Make("ControlChooser").AddComponent<CarControlSettings>();
        chooser.carControllerObj = car.AddComponent<RCC_CarControllerV3>();
        // The chooser's car controller starts disabled; its three buttons call the chooser's
        // control methods.
        chooser.carControllerObj.enabled = false;
        Button("ButtonsControl", chooser.gameObject, chooser, "ButtonsControl");
        Button("SteeringControl", chooser.gameObject, chooser, "SteeringControl");
        Button("TiltControl", chooser.gameObject, chooser, "TiltControl");
    }
}
