/*
 * Builds every scene's objects in code and registers one builder per build index with Engine, so
 * loading an index runs the matching method. The builders share small helpers: Obj makes a named
 * object that can be tagged, parented, inactive or given a RectTransform, and Add, Label, Sound,
 * Banner and Trigger each layer one component or child on top of it. Run, used by both run
 * indices, builds the player with its animator states, the track's triggers, and pooled tiles
 * carrying pickups and dressing. Order inside a builder matters: some steps find objects by name
 * or gather every AudioSource, so they must come after the objects they look for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part that scenes do: builds each build index's objects in code, with the
/// names and fields the scripts look for, and blank placeholders for art.
/// 0 loading screen, 1 main menu, 2 SiFi run, 3 Village run, 4 intro movie.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Indices 2 and 3 both map to Run, so the two run scenes get identical object sets.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene(0, Loading);
        Engine.RegisterScene(1, MainMenuScene);
        Engine.RegisterScene(2, Run);
        Engine.RegisterScene(3, Run);
        Engine.RegisterScene(4, Movie);
    }

    /// <summary>
    /// UI objects get their RectTransform when they are created. Tag and parent are set before
    /// activation, and the caller adds components only after this returns. With active false, the
    /// object exists but starts switched off.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = null, bool ui = false)
    {
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The UI flag comes from the component type. Add&lt;Text&gt; and Add&lt;Image&gt; are Graphic
    /// subclasses and get RectTransforms. Add&lt;Button&gt; and Add&lt;AudioSource&gt; are not, so
    /// they get a plain Transform.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true, string tag = null) where T : Component =>
        Obj(name, parent, active, tag, typeof(Graphic).IsAssignableFrom(typeof(T))).AddComponent<T>();

    /// <summary>
    /// The default empty text matters to Program.ShowTexts, which records a label's value but
    /// prints nothing until it becomes non-empty.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// Each source gets a fresh clip named after its object, so no AudioSource built here has a
    /// null clip.
    /// </summary>
    static AudioSource Sound(string name, Transform parent = null)
    {
        var s = Add<AudioSource>(name, parent);
        s.clip = new AudioClip { name = name };
        return s;
    }

    /// <summary>
    /// Calls make once per index from 0 to count-1, in order, and stores each result at that index.
    /// A count of 0 gives an empty array.
    /// </summary>
    static T[] Many<T>(int count, Func<int, T> make)
    {
        var all = new T[count];
        for (int i = 0; i < count; i++) all[i] = make(i);
        return all;
    }

    /// <summary>
    /// The text child is created while the banner is still active and only then is the banner
    /// switched off. The child stays active itself and is hidden only through its parent.
    /// </summary>
    static GameObject Banner(string name, Transform parent)
    {
        var banner = Obj(name, parent, ui: true);
        Label(name + "Text", banner.transform);
        banner.SetActive(false);
        return banner;
    }

    /// <summary>
    /// Every LoadSceneManager is wired the same way. The progress bar starts empty, both loading
    /// texts start hidden, and both start texts and the random tip label start visible. The
    /// armature has no parent, so it sits at the scene root rather than on the canvas.
    /// </summary>
    static void Loader(LoadSceneManager l, Transform canvas)
    {
        l.progBar = Add<Image>("ProgressBar", canvas);
        l.progBar.fillAmount = 0;
        l.loadingText = Label("LoadingText", canvas, "Loading...").gameObject;
        l.loadingText.SetActive(false);
        l.startText = Label("StartText", canvas, "Start").gameObject;
        l.loadingText2 = Label("LoadingText2", canvas, "Loading...").gameObject;
        l.loadingText2.SetActive(false);
        l.startText2 = Label("StartText2", canvas, "Main Menu").gameObject;
        l.skipButton = Add<Button>("SkipButton", canvas).gameObject;
        l.skipButton.SetActive(false);
        l.dbAramatureData = Add<UnityArmatureComponent>("Armature");
        l.RandomText = Label("RandomText", canvas);
        l.RandText = new[] { "Collect lotus", "Jump the hurdles" };
    }

    /// <summary>
    /// Sprite 0 is named open and sprite 1 done. The CurrentMission1-3 images and texts and
    /// SetNumber are not stored in any field, so their names are the only link to them.
    /// </summary>
    static void MissionPanel(Missions m, Transform canvas)
    {
        m.missionTextBar = Many(2, i => new Sprite { name = i == 0 ? "open" : "done" });
        m.missionCompleted = Banner("MissionCompleted", canvas);
        m.currentMissionSet = Obj("CurrentMissionSet", canvas, ui: true);
        Label("SetNumber", m.currentMissionSet.transform);
        for (int i = 1; i <= 3; i++)
        {
            Add<Image>("CurrentMission" + i, m.currentMissionSet.transform);
            Label("CurrentMission" + i + "Text", m.currentMissionSet.transform);
        }
    }

    /// <summary>
    /// The loading screen holds just a canvas and the loader UI.
    /// </summary>
    static void Loading()
    {
        var canvas = Obj("Canvas", ui: true).transform;
        Loader(Add<LoadSceneManager>("LoadSceneManager"), canvas);
    }

    /// <summary>
    /// The menu gets its own loader as well, so the loadout and menu buttons can start a scene load
    /// from here.
    /// </summary>
    static void MainMenuScene()
    {
        var canvas = Obj("Canvas", ui: true).transform;
        Loader(Add<LoadSceneManager>("LoadSceneManager"), canvas);

        var menu = Add<MainMenu>("MainMenu");
        menu.SettingBar = Obj("SettingBar", canvas, ui: true);
        menu.SettingBarPosUp = Obj("SettingBarPosUp", canvas, ui: true);
        menu.SettingBarPosDown = Obj("SettingBarPosDown", canvas, ui: true);
        // SettingBarPosUp stays at the origin, and PosDown sits 100 units below it.
        menu.SettingBarPosDown.transform.position = new Vector3(0, -100, 0);
        menu.MuteBtn = Add<Button>("MuteBtn", canvas).gameObject;
        menu.UnMuteBtn = Add<Button>("UnMuteBtn", canvas).gameObject;
        menu.MuteBtnMusic = Add<Button>("MuteBtnMusic", canvas).gameObject;
        menu.UnMuteBtnMusic = Add<Button>("UnMuteBtnMusic", canvas).gameObject;

        // Only the intro clip has a length, four seconds. The loop and voice clips keep the
        // default.
        var bgm = Add<LoopBGM>("BGM");
        bgm.StartClip = new AudioClip { name = "Intro", length = 4f };
        bgm.LoopClip = new AudioClip { name = "Loop" };
        bgm.ModiClip = new AudioClip { name = "Voice" };
        var click = Sound("ClickButton");
        var buy = Sound("BuySound");
        // AudioManager controls the click and buy sources. AudioManagerMusic controls the
        // AudioSource found on the BGM object, which is the same object Program.ShowPopup finds by
        // name and pauses.
        Add<AudioManager>("AudioManager").soundSources = new[] { click, buy };
        Add<AudioManagerMusic>("AudioManagerMusic").soundSources = new[] { bgm.GetComponent<AudioSource>() };
        Add<AudioManagerCoin>("AudioManagerCoin").soundSources = new[] { Sound("CoinSound") };
        Sound("SelfSound").gameObject.AddComponent<AudioManagerSelf>();
        // Program.ShowPopup looks up ModiLoadOut by name and disables the Animator added to it
        // below. That Animator's events drive the sounds assigned here.
        var ls = Obj("ModiLoadOut").AddComponent<LoadoutSound>();
        (ls.flipCoin, ls.flipSpects, ls.headoutRobo, ls.flipGalssBasha) = (Sound("FlipCoin"), Sound("FlipSpects"), Sound("HeadoutRobo"), Sound("FlipGlassBasha"));
        (ls.walkRobo, ls.walkRajini, ls.gum, ls.KabaliChair) = (Sound("WalkRobo"), Sound("WalkRajini"), Sound("Gum"), Sound("KabaliChair"));

        // Each of the four characters gets a button label, a value label and a buy button. None of
        // them is stored in a field, so they are reached only by name.
        var shop = Add<CharacterShop>("CharacterShop");
        shop.GemsCounter = Label("CharacterGemsCounter", canvas).gameObject;
        shop.IAPPopup = Obj("IAPPopup", canvas, false, ui: true);
        shop.msgPopup = Obj("VillageNeededPopup", canvas, false, ui: true);
        foreach (var who in new[] { "Robo1", "Shivaji", "Basha", "Kabali" })
        {
            Label(who + "ButtonText", canvas);
            Label(who + "Value", canvas);
            Add<Button>(who + "BuyButton", canvas);
        }
        var levelShop = Add<LevelShop>("LevelShop");
        levelShop.GemsCounter = Label("LevelGemsCounter", canvas).gameObject;
        levelShop.IAPPopup = Obj("LevelIAPPopup", canvas, false, ui: true);

        var loadout = Add<Loadout>("Loadout");
        // The loadout animations call LoadoutSound through their events.
        loadout.RajiniLoadoutAnimator = ls.gameObject.AddComponent<Animator>();
        // A state is built from a length in seconds, an optional next state, no behaviour, and
        // (time, event name) pairs fired during playback. Here six events are spaced half a second
        // apart across a three-second stunt.
        loadout.RajiniLoadoutAnimator.AddState("ShivajiMenuStunt2", State(3f, null, null, (0.1f, "WalkRajini"), (0.6f, "FlipCoin"),
            (1.1f, "FlipSpects"), (1.6f, "FlipGalssBasha"), (2.1f, "Gum"), (2.6f, "kabaliChair")));
        loadout.RajiniLoadoutAnimator.AddState("Robo2Menu1", State(1f, null, null, (0.1f, "HeadoutRobo"), (0.6f, "WalkRobo")));
        // Two level images match the two run scenes. The five character names line up index by
        // index with the five dress textures, 0 to 4.
        loadout.selectedlevelImage = Many(2, i => new Sprite());
        loadout.charName = new[] { "Modi", "Modi 2.0", "Shivaji", "Basha", "Kabali" };
        loadout.ModiDressMat = Many(5, i => new Texture2D { name = "Dress" + i });
        loadout.ModiBodyMat = new Material { name = "ModiBody" };
        loadout.selectedLevelBG = Add<Animator>("SelectedLevelBG", canvas).gameObject;
        loadout.levelNext = Add<Button>("LevelNext", canvas).gameObject;
        loadout.LevelPre = Add<Button>("LevelPre", canvas).gameObject;
        loadout.CharNext = Add<Button>("CharNext", canvas).gameObject;
        loadout.CharPre = Add<Button>("CharPre", canvas).gameObject;
        loadout.CharLock = Obj("CharLock", canvas, ui: true);
        loadout.LevelLock = Obj("LevelLock", canvas, ui: true);
        loadout.progBar = Add<Image>("LoadoutProgressBar", canvas);
        loadout.loadingText = Label("LoadoutLoadingText", canvas, "Loading...").gameObject;
        loadout.loadingText.SetActive(false);
        loadout.runText = Label("RunText", canvas, "Run").gameObject;
        loadout.shivajicoin = Sound("ShivajiCoin");
        Label("LevelName", canvas);
        Label("CharName", canvas);
        Add<Button>("StartButton", canvas);

        var missionScreen = Obj("MissionsLoadout", canvas, ui: true);
        // The mission screen is hidden by zero scale rather than deactivated, so it and its
        // children stay active and can still be found by name. HardawareButton also gets it as its
        // mission screen.
        missionScreen.transform.localScale = Vector3.zero;
        var missionLoadout = Add<MissionLoadout>("MissionLoadout");
        // The sprites are open, done and locked. Every one of the 21 mission slots starts with
        // index 2, the locked sprite.
        missionLoadout.missionTextBar = Many(3, i => new Sprite { name = new[] { "open", "done", "locked" }[i] });
        for (int i = 1; i <= 21; i++)
        {
            Add<Image>("M" + i, missionScreen.transform).sprite = missionLoadout.missionTextBar[2];
            Add<Button>("M" + i + "Claim", missionScreen.transform);
        }
        MissionPanel(Add<Missions>("Missions"), canvas);

        var loot = Add<Lootbox>("Lootbox");
        loot.lootPopUp = Obj("LootPopUp", canvas, ui: true);
        loot.GemsLoot = Obj("GemsLoot", loot.lootPopUp.transform, ui: true);
        Label("GemsLootText", loot.GemsLoot.transform);
        loot.CoinsLoot = Obj("CoinsLoot", loot.lootPopUp.transform, ui: true);
        Label("CoinsLootText", loot.CoinsLoot.transform);
        // The popup is deactivated only after its gem and coin children and their labels exist
        // under it.
        loot.lootPopUp.SetActive(false);
        loot.lootbox3D = Add<Animator>("Lootbox3D");
        loot.lootParticle = Add<ParticleSystem>("LootParticle", null, false).gameObject;
        Label("LootboxText", canvas, "Lootbox Available");

        // Program's help and about clicks find this component by type. The two popups start
        // inactive and ShowPopup switches them on.
        var back = Add<HardawareButton>("HardwareButton");
        back.gameObject.AddComponent<ShowToast>();
        back.help = Obj("HelpPopup", canvas, false, ui: true);
        back.about = Obj("AboutPopup", canvas, false, ui: true);
        back.mission = missionScreen;

        Add<NativeShare>("NativeShare").includeIcon = Obj("ShareIcon", canvas, false, ui: true);
        Add<FPS>("FPS").fpscounter = Label("FPSText", canvas);
        Add<Image>("AdBoard", canvas).gameObject.AddComponent<Modi_Ads_UI>().ModiAds = Many(3, i => new Sprite { name = "Ad" + i });
        var board = Obj("Billboard");
        board.AddComponent<MeshFilter>();
        board.AddComponent<ModiAds>().modiboards = Many(3, i => new Mesh { name = "Board" + i });
    }

    static void Movie()
    {
        var canvas = Obj("Canvas", ui: true).transform;
        Loader(Add<LoadSceneManager>("LoadSceneManager"), canvas);
        Add<AudioManagerMusic>("AudioManagerMusic").soundSources = new[] { Sound("MovieMusic") };
        var movie = Add<IntroMovie>("IntroMovie");
        movie.sleep = Obj("Sleep", null, false);
        movie.paperCutL = Obj("PaperCutL", null, false);
        movie.paperCutR = Obj("PaperCutR", null, false);
        movie.dust = Obj("Dust", null, false);
        movie.lightP = Obj("Light");
        movie.paperCutL1 = Obj("PaperCutL1", null, false);
        movie.paperCutR1 = Obj("PaperCutR1", null, false);
        var display = Add<UnityUGUIDisplay>("ArmatureDisplay", canvas);
        display.sharedMesh = new Mesh { name = "ArmatureMesh" };
        display.texture = new Texture2D { name = "ArmatureAtlas" };
    }

    /// <summary>
    /// A null state gives an empty behaviour array. Otherwise the state carries one
    /// RajiniStateBehavior set to that value. A null next means the state does not move on by
    /// itself.
    /// </summary>
    static Animator.State State(float length, string next, RajiniStates? state, params (float, string)[] events)
    {
        var behaviours = new List<StateMachineBehaviour>();
        if (state != null) behaviours.Add(new RajiniStateBehavior { behaviorState = state.Value });
        return new Animator.State { length = length, next = next, behaviours = behaviours.ToArray(), events = events };
    }

    /// <summary>
    /// The player's states. Jumps, slides and side moves return to Run when they finish. The three
    /// end states last 1.5 seconds and have no next. Idle is the default.
    /// </summary>
    static void Controller(Animator a)
    {
        var idle = State(1f, null, RajiniStates.IDLE);
        // Idle keeps the RajiniStateBehavior made by State at index 0 and adds a RandomAnimation
        // that picks among three values of IdleType.
        idle.behaviours = new StateMachineBehaviour[] { idle.behaviours[0], new RandomAnimation { parameter = "IdleType", count = 3 } };
        a.AddState("Idle", idle);
        a.AddState("RajiniIdle", State(1f, null, RajiniStates.IDLE));
        a.AddState("Run", State(1f, null, RajiniStates.RUN));
        var jumps = new[] { RajiniStates.JUMP1, RajiniStates.JUMP2, RajiniStates.JUMP3, RajiniStates.JUMP4, RajiniStates.JUMP5 };
        // For i = 2, this adds Jump3 with JUMP3, lasting 0.8 seconds. It fires JumpCheck at 0.05
        // and resetRunRajini at 0.75, then goes back to Run. Each jump is also registered as a
        // transition to itself under its own name.
        for (int i = 0; i < 5; i++)
        {
            a.AddState("Jump" + (i + 1), State(0.8f, "Run", jumps[i], (0.05f, "JumpCheck"), (0.75f, "resetRunRajini")));
            a.AddTransition("Jump" + (i + 1), "Jump" + (i + 1));
        }
        // ShivajiJump6 reuses the JUMP1 behaviour value and the same event timings as the numbered
        // jumps.
        a.AddState("ShivajiJump6", State(0.8f, "Run", RajiniStates.JUMP1, (0.05f, "JumpCheck"), (0.75f, "resetRunRajini")));
        a.AddState("ShivajiSlide1", State(0.8f, "Run", RajiniStates.SLIDE1, (0.75f, "ControllerON")));
        a.AddState("ShivajiSlide2", State(0.8f, "Run", RajiniStates.SLIDE2, (0.75f, "ControllerON")));
        a.AddState("ShivajiSlide3", State(0.8f, "Run", RajiniStates.SLIDE3, (0.75f, "ControllerON")));
        // The four side moves last 0.3 seconds, fire SideCheckOn at 0.05 and SideCheckOff at 0.25,
        // and carry no behaviour.
        foreach (var side in new[] { "LeftNew2", "RightNew2", "TrainLeft", "TrainLeft90" })
            a.AddState(side, State(0.3f, "Run", null, (0.05f, "SideCheckOn"), (0.25f, "SideCheckOff")));
        foreach (var end in new[] { "SivajiDeath1", "SivajiDeath2", "RajiniFall" })
            a.AddState(end, State(1.5f, null, null));
        a.AddTransition("StartRun", "Run");
        a.AddTransition("JumpSlide", "ShivajiSlide2");
        a.AddTransition("Slide2", "ShivajiSlide2");
        a.AddTransition("SlideJump", "Jump1");
        a.AddTransition("TrainRight", "RightNew2");
        a.defaultState = "Idle";
    }

    /// <summary>
    /// The position is local to the parent and defaults to zero. The BoxCollider is added after
    /// positioning, with its default size.
    /// </summary>
    static GameObject Trigger(string name, Transform parent, string tag = null, Vector3 position = default)
    {
        var go = Obj(name, parent, tag: tag);
        go.transform.localPosition = position;
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// Every tile is tagged VillageTile and sits at y -0.5. That is the same height the
    /// TrackGenerator is placed at below. Its collider spans 6 across and 100 along the track.
    /// </summary>
    static GameObject Tile(string name, PoolType type, bool active)
    {
        var tile = Obj(name, null, active, "VillageTile");
        tile.AddComponent<BlockScript>().poolType = type;
        tile.AddComponent<BoxCollider>().size = new Vector3(6, 1, 100);
        tile.transform.position = new Vector3(0, -0.5f, 0);
        return tile;
    }

    /// <summary>
    /// Run builds both run scenes. Its name lookups depend on the order of steps: PauseMenu,
    /// RainSound and BGM must exist before they are found, and the final AudioManager must come
    /// last.
    /// </summary>
    static void Run()
    {
        var canvas = Obj("Canvas", ui: true).transform;
        Add<Button>("JumpButton", canvas);

        var manager = Obj("GameplayManager");
        var gameplay = manager.AddComponent<Gameplay>();
        manager.AddComponent<GameplayUIManager>();
        var pause = manager.AddComponent<GamePause>();
        var missions = manager.AddComponent<Missions>();
        var loader = manager.AddComponent<LoadSceneManager>();
        Obj("TimeManager").AddComponent<TimeManager>();
        Obj("SwipeManager").AddComponent<SwipeManager>();

        Obj("StartScreen", canvas, ui: true);
        // The loader UI is placed inside the pause menu. GameObject.Find reaches PauseMenu only
        // while it is active, so it is switched off only after the lookup.
        Loader(loader, Obj("PauseMenu", canvas, ui: true).transform);
        pause.pauseMenu = GameObject.Find("PauseMenu");
        pause.pauseMenu.SetActive(false);
        var mainUI = Obj("MainUI", canvas, ui: true);
        var pauseBtn = Add<Button>("PauseBtn", mainUI.transform).gameObject;
        var popup = Obj("SaveMePopup", canvas, ui: true);
        // Like the game-over screen below, the save-me popup is hidden by zero scale and stays
        // active.
        popup.transform.localScale = Vector3.zero;
        Add<Image>("Ring", popup.transform);
        Label("Countdown", popup.transform, "3");
        Label("SaveMeButtonText", popup.transform);
        Add<Image>("GemImage", popup.transform);
        Label("AvailableGems", popup.transform);
        var gameOver = Obj("GameOverScreen", canvas, ui: true);
        gameOver.transform.localScale = Vector3.zero;
        foreach (var name in new[] { "CoinCountGO", "GemsCountGO", "HighRunCount", "HighRunTotal" }) Label(name, gameOver.transform);
        gameplay.progBar = Add<Image>("RunProgressBar", gameOver.transform);
        gameplay.startText = Label("PlayAgainText", gameOver.transform, "Play Again").gameObject;
        gameplay.loadingText = Label("ReloadText", gameOver.transform, "Loading...").gameObject;
        gameplay.loadingText.SetActive(false);
        gameplay.SlideSound = Sound("SlideSound");
        gameplay.LRSound = Sound("LRSound");
        MissionPanel(missions, canvas);
        var magnetMeter = Add<Image>("MagnetMeter", canvas);
        var teaBreak = Obj("Panel_ModiTeaBreak", canvas, false, ui: true);

        Add<LoopBGM>("BGM").StartClip = new AudioClip { name = "Intro" };
        foreach (var name in new[] { "RunSound", "ShootSound", "RainSound", "CarSound", "ChopperSound", "RoboVehicleSound", "SkateSound" }) Sound(name);

        // Program's hit and leave actions find Modi and Activator by name and take a Collider from
        // each. On Modi, that Collider is the CharacterController.
        var modi = Obj("Modi", tag: "Player");
        var mt = modi.transform;
        Controller(modi.AddComponent<Animator>());
        modi.AddComponent<CharacterController>();
        var controller = modi.AddComponent<PlayerControllerScript>();
        // The run starts with the player standing still. Lane changes use a speed of 15.
        controller.playerSpeed = 0f;
        controller.changeLaneSpeed = 15f;
        modi.AddComponent<CoinDetection>();
        modi.AddComponent<CollectableItems>().magnetMeter = magnetMeter.gameObject;
        modi.AddComponent<Animationevent>();
        var selected = modi.AddComponent<CharacterSelected>();
        var magnet = modi.AddComponent<MagnetizedCoin>();
        magnet.meter = magnetMeter.gameObject;
        // The meter is switched off only after both CollectableItems and MagnetizedCoin hold a
        // reference to it.
        magnetMeter.gameObject.SetActive(false);
        selected.ModiBody = Add<SkinnedMeshRenderer>("ModiBody", mt).gameObject;
        selected.ModiSpecs = Add<MeshRenderer>("ModiSpecs", mt).gameObject;
        selected.ModiIcon = Add<MeshRenderer>("ModiIcon", mt).gameObject;
        selected.vehicle = new[] { Obj("Skate", mt, false), Obj("Car", mt, false) };
        selected.vmTexture = Many(2, i => new Texture2D { name = "Vehicle" + i });
        selected.vmMaterial = new Material { name = "Vehicle" };
        Obj("Bag", mt, tag: "bag");
        // At this point Modi has six children: ModiBody, ModiSpecs, ModiIcon, Skate, Car and Bag.
        // The loop adds Part6 to Part9, bringing Modi to ten children.
        for (int i = mt.childCount; i < 10; i++) Obj("Part" + i, mt);
        var board = Obj("TrainBoard", mt);
        Obj("BoardBase", board.transform);
        Obj("Board", Obj("BoardTop", board.transform).transform);
        // The activator sits 2 units ahead of the player, so it meets obstacles first. Its
        // ObstaclesManager and shooter sounds are children of it.
        var activator = Trigger("Activator", mt, position: new Vector3(0, 0, 2));
        activator.AddComponent<ObstaclesManager>().treefall = Sound("TreeFall", activator.transform);
        activator.AddComponent<BaseShooterManager>().Shoot = Sound("Shoot", activator.transform);
        activator.AddComponent<DeactivateCoins>();
        // The raycaster sits 5 units above the player. StaticTrack is a root object tagged Static.
        var ray = Add<Raycaster>("Raycaster", mt);
        ray.statobj = Obj("StaticTrack", null, tag: "Static");
        ray.transform.localPosition = new Vector3(0, 5, 0);

        var save = modi.AddComponent<SaveMeScript>();
        save.TrainSwitch = Obj("TrainSwitch", mt);
        save.GOScreen = gameOver;
        save.MainUI = mainUI;
        save.deathSound = Sound("DeathSound", mt);
        save.PauseBtn = pauseBtn;
        save.Panel_ModiTeaBreak = teaBreak;
        save.VedioAdSprite = new Sprite { name = "VideoAd" };

        // The camera follows Modi. Its two reference points are children of Modi, so they move
        // with the player.
        var camera = Add<CameraController>("Main Camera");
        camera.target = mt;
        camera.slideCamPos = Obj("SlideCamPos", mt).transform;
        camera.slideCamPos.localPosition = new Vector3(2, 1, 2);
        camera.orignalCamPos = Obj("OriginalCamPos", mt).transform;
        camera.orignalCamPos.localPosition = new Vector3(0, 3, -3);

        // The track tiles carry the run's pickups and dressing; the generator lays them from z 100,
        // behind the start tile, once the start button calls GenTrack.
        var pools = Add<ObjectPoolsInitializers>("ObjectPools");
        // Ten pooled tiles, VillageTile1 to VillageTile10, take PoolType values 0 to 9 and start
        // inactive. Each pool holds two of them. The active TrackTile, created separately, is the
        // one the run starts on.
        pools.pathObjects = Many(10, i => Tile("VillageTile" + (i + 1), (PoolType)i, false));
        pools.pathObjectsPoolSizes = Many(10, i => 2);
        foreach (var tile in pools.pathObjects) Pickups(tile.transform);
        Tile("TrackTile", PoolType.VillageTile1, true);
        Add<TrackGenerator>("TrackGenerator").transform.position = new Vector3(0, -0.5f, 100);
        var generator = Add<EnvironmentGenerator>("EnvironmentGenerator");
        // The environment generator reuses the first two pool tiles as its prefabs, and each of
        // them gets an extra Piece child.
        generator.EnvironmentPrefabs = new List<GameObject> { pools.pathObjects[0], pools.pathObjects[1] };
        generator.CurrentPrefabs = new List<GameObject>();
        generator.FinishedPrefab = new List<GameObject>();
        generator.aipool_number = 1;
        foreach (var tile in generator.EnvironmentPrefabs) Obj("Piece", tile.transform);

        // Obstacles and triggers along the track, by z: barrier 40, DontGoThrough 45, hay 50, slow
        // motion 55, Ganesha 60, water 80, path cut 85, train switch and TrainTrigger 90,
        // onTrainCol 92, offTrainCol 98, base shooter 100. Program's hit action reaches these by
        // their object names.
        var track = Obj("Track").transform;
        var barrier = Trigger("Obstacles_Barrier_Avoid", track, "Obstacle", new Vector3(0, 0, 40));
        barrier.AddComponent<ObstacleDetection>();
        Trigger("SlomoTrigger", track, position: new Vector3(0, 0, 55)).AddComponent<SlomoTrigger>();
        var ganesha = Trigger("Obstacles_Village_Ganesha", track, "Obstacle", new Vector3(0, 0, 60));
        ganesha.AddComponent<ObstacleDetection>();
        Trigger("GaneshSlide", ganesha.transform).AddComponent<GaneshSlideDetection>();
        var water = Trigger("Water", track, "Water", new Vector3(0, 0, 80));
        Obj("Splash", water.transform).AddComponent<ParticleSystem>();
        Sound("WaterSound", water.transform);
        Sound("TrainHorn", Trigger("TrainSwitchX", track, "TrainSwitchX", new Vector3(0, 0, 90)).transform);
        Trigger("onTrainCol", track, position: new Vector3(0, 0, 92));
        Trigger("offTrainCol", track, position: new Vector3(0, 0, 98));
        Trigger("PathCutCollider", track, "TrainPathCutCollider", position: new Vector3(0, 0, 85));
        Obj("Train", track).AddComponent<PathCut>();
        var shooter = Trigger("SciFi_Obstacle_BaseShooter", track, "BaseShooter", new Vector3(0, 0, 100));
        // The shooter's animator starts disabled and both blast effects start inactive.
        shooter.AddComponent<Animator>().enabled = false;
        Obj("Blast1", shooter.transform, false).AddComponent<ParticleSystem>();
        Obj("Blast2", shooter.transform, false).AddComponent<ParticleSystem>();
        Trigger("Village_Obstacle_Hay", track, "Hay", new Vector3(0, 0, 50)).AddComponent<Animator>();
        Trigger("DontGoThrough", track, position: new Vector3(0, 0, 45)).AddComponent<DontGoThrough>();
        Trigger("TrainTrigger", track, position: new Vector3(0, 0, 90)).AddComponent<HideTrainTrigger>();
        Obj("SiFiOnly", track).AddComponent<HideGameObject>();
        Obj("VillageOnly", track).AddComponent<HideGameObject1>();

        var bender = Add<EnvironmentBender>("EnvironmentBender");
        bender.environmentMaterials = new[] { new Material { name = "Ground" } };
        bender.environmentAlphaMaterials = new[] { new Material { name = "Trees" }, new Material { name = "Houses" } };
        bender.environmentAlphaRenderers = new Renderer[0];
        var weather = Add<DynamicWeather>("DynamicWeather");
        weather.cloud = new Material { name = "Cloud" };
        weather.white = Color.white;
        weather.gray = Color.gray;
        weather.fogColor1 = new Color(0.8f, 0.9f, 1f);
        weather.fogColor5 = new Color(0.4f, 0.4f, 0.45f);
        weather.rain = Obj("Rain", null, false);
        // RainSound was created earlier in the sound loop. This lookup has to come after that
        // loop.
        weather.RainSound = GameObject.Find("RainSound").GetComponent<AudioSource>();

        // The run's music and sound effects follow the menu's music and sound settings.
        var music = GameObject.Find("BGM").GetComponent<AudioSource>();
        Add<AudioManagerMusic>("AudioManagerMusic").soundSources = new[] { music };
        // Because this runs last, it gathers every AudioSource built above, such as TreeFall,
        // Shoot and DeathSound. Only the BGM source is left out, and that one is controlled by
        // AudioManagerMusic.
        Add<AudioManager>("AudioManager").soundSources = UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a != music).ToArray();
    }

    /// <summary>A tile's coin row, gem and power-up, which come back each time the tile is spawned.</summary>
    static void Pickups(Transform tile)
    {
        // RandomCoins picks among three lanes, x -2, 0 and 2, at z 20. The three coin triggers sit
        // 1 up, at z 2, 4 and 6 inside the group.
        var coins = Obj("Coins", tile, tag: "coins");
        coins.AddComponent<RandomCoins>().positionArray = new[] { new Vector3(-2, 0, 20), new Vector3(0, 0, 20), new Vector3(2, 0, 20) };
        for (int i = 1; i <= 3; i++) Trigger("Coin" + i, coins.transform, "coin", new Vector3(0, 1, 2 * i));
        var gemSlot = Obj("GemSlot", tile);
        gemSlot.AddComponent<EnableCoins>();
        Trigger("Gem", gemSlot.transform, "gem").AddComponent<RandomGems>().positionArray = new[] { new Vector3(0, 1, 30) };
        // The four power-ups start inactive and are tagged with their own names. Magnet uses
        // MagnetEnableDisable and the other three use PowerUpsEnableDisable. RandomPowerUps holds
        // all four and one position at z -30.
        var powerUps = Obj("PowerUps", tile);
        var pickups = new List<GameObject>();
        foreach (var tag in new[] { "Magnet", "2x", "RajiniMode", "Vehicle" })
        {
            var p = Trigger(tag, powerUps.transform, tag);
            p.SetActive(false);
            if (tag == "Magnet") p.AddComponent<MagnetEnableDisable>(); else p.AddComponent<PowerUpsEnableDisable>();
            pickups.Add(p);
        }
        var random = powerUps.AddComponent<RandomPowerUps>();
        random.PowerUps = pickups.ToArray();
        random.positionArray = new[] { new Vector3(0, 1, -30) };
        Dressing(tile);
    }

    /// <summary>A track piece with the scripts that dress it each time it is enabled.</summary>
    static void Dressing(Transform tile)
    {
        // The dressing piece sits 20 units back from the tile's origin. Group adds inactive
        // children named after the group plus an index, and attaches a script if one is given.
        var piece = Obj("TrackDressing", tile);
        piece.transform.localPosition = new Vector3(0, 0, -20);
        var t = piece.transform;
        GameObject Group(string name, int children, Type script)
        {
            var g = Obj(name, t);
            for (int i = 0; i < children; i++) Obj(name + i, g.transform, false);
            if (script != null) g.AddComponent(script);
            return g;
        }
        var four = Group("Bridges", 4, null);
        // RandomBridge receives all four children of Bridges, Bridges0 to Bridges3.
        four.AddComponent<RandomBridge>().bridges = Many(4, i => four.transform.GetChild(i).gameObject);
        Group("BridgeSet", 4, typeof(BridgeRand));
        var enemies = Group("Enemies", 5, null);
        // Enemies has five children. RandomEnemy and EnemyRand1 get only the first four, while
        // EnemyRand2 gets all five.
        enemies.AddComponent<RandomEnemy>().enemy = Many(4, i => enemies.transform.GetChild(i).gameObject);
        enemies.AddComponent<EnemyRand1>().enemyArray = Many(4, i => enemies.transform.GetChild(i).gameObject);
        enemies.AddComponent<EnemyRand2>().enemyArray2 = Many(5, i => enemies.transform.GetChild(i).gameObject);
        var stall = Obj("FruitStall", t).AddComponent<RandomFruitStall>();
        // The two scales pair index by index with the two positions. The stall on the right, at x
        // 3, is mirrored on the x axis.
        stall.scale = new[] { Vector3.one, new Vector3(-1, 1, 1) };
        stall.position = new[] { new Vector3(-3, 0, 0), new Vector3(3, 0, 0) };
        Group("Lasers", 2, typeof(RandomLaser));
        Obj("Cart", t).AddComponent<RandomReset>().positionArray = new[] { new Vector3(-2, 0, 10), new Vector3(2, 0, 10) };
        Obj("CoinRow", t).AddComponent<RandomCoinReset>().positionArray = new[] { new Vector3(0, 1, 5) };
        Obj("Truck", t).AddComponent<ResetToOrignal>().positionZ = 25f;
        var col = Trigger("Obstacles_TruckSandCol", t);
        col.AddComponent<ResetCollider>();
        Group("CoinLine", 3, typeof(EnableCoins));
        Group("CartSlot", 1, typeof(EnableCart));
        Group("ObstacleSlot", 3, typeof(EnableObstacle));
        Group("Pair", 2, typeof(ObstacleRandomEnabler));
    }
}
