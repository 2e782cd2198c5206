// The game's two scenes, built in code as the editor would save them: the objects that the scripts'
// fields need, wired to each other, with world positions; the art is left blank.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Both scenes build levels 1 to LevelCount, so the menu's level cards match the gameplay's
    /// levels and spawns by number; the three LevelTime entries match it too.
    /// </summary>
    public const int LevelCount = 3;

    public static void MainMenu()
    {
        // Each scene makes its own SoundManager, with two separate AudioSources: one for music and
        // one for effects.
        Sounds();
        var menu = Obj("MenuManager").AddComponent<MenuManagerScript>();
        var rate = Obj("RateUs").AddComponent<RateUsScript>();
        var about = Obj("AboutUs").AddComponent<aboutUsScript>();
        // The ads object is hidden when its script is added, so its Awake, which sets
        // ConsoliAds.Instance, waits until the object is shown.
        menu.consoliPrefab = Hidden(Obj("ConsoliAds"));
        var ads = menu.consoliPrefab.AddComponent<ConsoliAds>();
        ads.moreFunURL = "https://store.example/developer";
        ads.rateUsURL = "https://store.example/game";
        menu.Loading = Hidden(Obj("Loading"));
        // The spinner sits under Loading, so it is shown and hidden with it.
        Obj("Spinner", menu.Loading).AddComponent<loadingRotationScript>();

        // The chained assignments give the local variable and the menu's field the same object.
        var canvas = menu.OtherCanvas = Obj("OtherCanvas");
        var main = menu.MainMenu = Obj("MainMenu", canvas);
        // Settings has no field on the menu script; the two lambdas below hand it to the show and
        // hide methods.
        var settings = Hidden(Obj("Settings", canvas));
        Button("Play", main, menu.ModeSelectionFun);
        Button("Garage", main, menu.CarSelectionButtonClicked);
        Button("SettingsButton", main, () => menu.ShowSettingsDialogue(settings));
        Button("CloseSettings", settings, () => menu.HideSettingsDialogue(settings));
        Button("RemoveAds", main, menu.removeAds);
        rate.RateButton = Button("RateButton", main, rate.ShowDialogue);
        Button("AboutButton", main, about.ShowAboutUsDialogue);

        var modes = menu.ModeSelection = Obj("ModeSelection", canvas);
        Button("LevelMode", modes, menu.LevelSelectFun);
        Button("ChallengeMode", modes, menu.ChallengeModeClicked);
        Button("BackToMenu", modes, menu.MainMenuFun);

        var levels = menu.LevelSelection = Obj("LevelSelection", canvas);
        menu.LevelObjects = Obj("Levels", levels);
        for (int n = 1; n <= LevelCount; n++)
        {
            // Each lambda needs its own copy: capturing n itself would give every card and video
            // the value 4 that n has after the loop.
            int level = n;
            var card = Button("Level" + n, menu.LevelObjects, () => menu.LevelCard(level));
            var lockImage = Obj("Level" + n + "Lock", card);
            var video = Button("Level" + n + "Video", card, () => menu.WatchVideoToPlay(level));
            // Only level 1 hides its lock and video button; levels 2 and 3 start with both shown.
            if (n == 1)
            {
                // The first level is never locked.
                Hidden(lockImage);
                Hidden(video);
            }
        }
        Button("UnlockAllLevels", levels, menu.unlockAllLevels);
        Button("BackToModes", levels, menu.ModeSelectionFun);

        var rateDialog = rate.RateDialogue = Hidden(Obj("RateDialogue", canvas));
        Button("RateNow", rateDialog, rate.RateNow);
        Button("Later", rateDialog, rate.Later);
        Button("Never", rateDialog, rate.Never);
        Button("CloseRate", rateDialog, rate.HideDialogue);

        var aboutDialog = about.AboutUsDialogue = Hidden(Obj("AboutUsDialogue", canvas));
        Button("Facebook", aboutDialog, about.facebookButtonClicked);
        Button("PrivacyPolicy", aboutDialog, about.PrivacyPolicyButtonClicked);
        Button("Twitter", aboutDialog, about.twitterButtonClicked);
        Button("GooglePlus", aboutDialog, about.gPlusButtonClicked);
        Button("YouTube", aboutDialog, about.youtubeButtonClicked);
        Button("More", aboutDialog, about.moreButtonClicked);
        Button("CloseAbout", aboutDialog, about.HideAboutUsDialogue);

        // The garage is a root object, not under the canvas, and it starts hidden.
        var garage = menu.CarSelection = Hidden(Obj("CarSelection"));
        var taxi = garage.AddComponent<TaxiSelectionScript>();
        taxi.buses = Obj("Cars", garage);
        for (int n = 1; n <= 4; n++)
        {
            // The cars sit 10 apart along x, from Car1 at 0 to Car4 at 30.
            Obj("Car" + n, taxi.buses, 10 * (n - 1)).AddComponent<RotateCar>();
        }
        // There is one price per car, by index: the first car is free, and the others cost 1000,
        // 2000 and 3000.
        taxi.cost = new[] { 0, 1000, 2000, 3000 };
        taxi.XPText = Label("XPText", garage);
        taxi.leftButton = Button("Left", garage, taxi.LeftNavButton_OnClick);
        taxi.rightButton = Button("Right", garage, taxi.RightNavButton_OnClick);
        taxi.SelectButton = Button("Select", garage, taxi.SelectButtonClicked);
        taxi.lockedImg = Obj("LockedImage", garage);
        // The price and the Buy button are children of the lock image, so hiding that image hides
        // both.
        taxi.costText = Label("CostText", taxi.lockedImg);
        Button("Buy", taxi.lockedImg, taxi.BuyButtonClicked);
        taxi.unlockAllButton = Button("UnlockAllCars", garage, taxi.UnlockAllBusClick);
        taxi.VideoButton = Button("WatchVideo", garage, menu.watchVideoToGetCoins);
        // The garage shares the menu's loading overlay rather than having its own.
        taxi.loading = menu.Loading;
        Button("BackFromCars", garage, menu.BackFromCarSelection);
    }

    public static void GamePlay()
    {
        Sounds();
        var manager = Obj("GamePlayManager").AddComponent<GamePlayManagerScript>();
        // The Player tag is how Host finds the car; its BoxCollider is what the enter and exit
        // commands send to triggers.
        var car = manager.Car = Obj("Car");
        car.tag = "Player";
        car.AddComponent<BoxCollider>();
        // The arrow starts at the same point as ArrowSimplePosition, 3 above the car;
        // ArrowInCarPosition is at (0, 1.5, 1).
        var arrow = Obj("Arrow", car, 0, 3);
        var camera = Obj("Camera").AddComponent<RCC_Camera>();

        manager.LevelsObject = Obj("Levels");
        manager.SpawnPositionsObject = Obj("Spawns");
        manager.LevelTime = new float[] { 60, 90, 120 };
        for (int n = 1; n <= LevelCount; n++)
        {
            var level = Obj("Level" + n, manager.LevelsObject).AddComponent<LevelHAndlerScript>();
            level.Arrow = arrow.transform;
            level.RCC_Cam_Script = camera;
            for (int i = 1; i <= 3; i++)
            {
                // The rings zigzag ahead of the spawn. Level 2 gives L2CP1 at (230, 0, 50), L2CP2
                // at (200, 0, 100) and L2CP3 at (230, 0, 150), with Spawn2 at (200, 0, 0).
                Ring("L" + n + "CP" + i, level.gameObject, 100 * n + 30 * (i % 2), 50 * i);
            }
            Obj("Spawn" + n, manager.SpawnPositionsObject, 100 * n);
        }

        var free = manager.FreeMode = Obj("FreeMode");
        var freeMode = free.AddComponent<FreeModeScrip>();
        freeMode.Car = car;
        freeMode.Arrow = arrow;
        // Free mode spawns at x = -100, with its two rings at z 50 and 100; their parent starts
        // hidden, so the rings stay inactive until it is shown.
        freeMode.SpawnPositionsObject = Obj("FreeSpawn", free, -100);
        freeMode.LevelsObject = Hidden(Obj("FreeCheckpoints", free));
        for (int i = 1; i <= 2; i++)
        {
            Ring("FreeCP" + i, freeMode.LevelsObject, -100, 50 * i);
        }

        var canvas = Obj("Canvas");
        var objective = manager.ObjectiveDilogue = Hidden(Obj("ObjectiveDialogue", canvas));
        manager.ObjectiveText = Label("ObjectiveText", objective);
        Button("OK", objective, manager.OkObjective);
        var controls = manager.GamePlayControls = Obj("GamePlayControls", canvas);
        // The time label sits under the time bar, so hiding the bar hides the time too.
        freeMode.TimeBar = Obj("TimeBar", controls);
        manager.timeText = Label("TimeText", freeMode.TimeBar);
        manager.EarnedCash = Label("Cash", controls);
        manager.checkPointCount = Label("CheckPoints", controls);
        Button("Pause", controls, manager.PauseButton);
        Button("CameraButton", controls, camera.ChangeCamera);
        var splashUI = manager.waterSplashUI = Hidden(Obj("WaterSplashUI", canvas));
        splashUI.AddComponent<Image>();
        // The splash UI has an Image and a disabled Animator, so Host's show command reports
        // "[Animator off]" on it once the UI is active.
        splashUI.AddComponent<Animator>().enabled = false;
        // The variable is declared first so the lambda can name the button that the same call
        // returns; by the time the button is clicked, wiper holds it.
        GameObject wiper = null;
        wiper = Button("Wiper", splashUI, () => manager.WiperButton(wiper));
        var pause = manager.PauseDilogue = Hidden(Obj("PauseDialogue", canvas));
        Button("Resume", pause, manager.ResumeButton);
        Button("PauseRestart", pause, manager.RestartGame);
        Button("PauseHome", pause, manager.Home);
        var complete = manager.LevelCompleteDilogue = Hidden(Obj("LevelComplete", canvas));
        Button("Next", complete, manager.NextLevel);
        Button("CompleteRestart", complete, manager.RestartGame);
        Button("CompleteHome", complete, manager.Home);
        var fail = manager.LevelFailDilogue = Hidden(Obj("LevelFail", canvas));
        Button("FailRestart", fail, manager.RestartGame);
        Button("FailHome", fail, manager.Home);

        var controller = car.AddComponent<RCC_CarControllerV3>();
        var extension = car.AddComponent<RCCExtensionScript>();
        extension.CarScript = controller;
        extension.Arrow = arrow;
        extension.ArrowOldPosition = Obj("ArrowSimplePosition", car, 0, 3);
        extension.ArrowPosition = Obj("ArrowInCarPosition", car, 0, 1.5f, 1);
        var waterParticles = extension.waterParticleParent = Obj("WaterParticles", car);
        // Two particle systems go under WaterParticles, which the water trigger is also given as
        // WaterParticle.
        for (int i = 1; i <= 2; i++)
        {
            Obj("WaterParticle" + i, waterParticles).AddComponent<ParticleSystem>();
        }
        car.AddComponent<SelectedCar>().carMat = new Material();
        var bus = car.AddComponent<SelectedBus>();
        bus.Bus1 = Hidden(Obj("Bus1", car));
        bus.Bus2 = Hidden(Obj("Bus2", car));
        bus.Bus3 = Hidden(Obj("Bus3", car));
        bus.ExtraWheels = new[] { Obj("ExtraWheel1", car), Obj("ExtraWheel2", car) };
        foreach (var extraWheel in bus.ExtraWheels)
        {
            // A MeshRenderer lets the show command report each extra wheel as "[MeshRenderer off]"
            // when it is disabled.
            extraWheel.AddComponent<MeshRenderer>();
        }
        bus.ColliderType1 = new[] { Obj("ColliderSet1", car) };
        bus.ColliderType2 = new[] { Obj("ColliderSet2", car) };
        car.AddComponent<SetZAxis>();

        // The water pool is a root trigger at (50, 0, 200); the tyre and particle objects it is
        // given all hang under the car.
        var water = Trigger<WaterScript>("Water", null, 50, 200);
        water.MudTyres = Obj("Wheels", car);
        water.WaterTyres = Obj("WaterTyres", car);
        water.SandParticle = Obj("SandParticles", car);
        water.WaterParticle = waterParticles;
        water.Exast = Obj("Exhaust", car);
        water.waterSplash = Hidden(Obj("Splash", water.gameObject));
        water.waterSplashUI = splashUI;
        for (int i = 1; i <= 4; i++)
        {
            var wheel = Obj("Wheel" + i, water.MudTyres);
            // Each wheel carries a WheelCollider, whose rpm Host's drive command sets, and each
            // water tyre follows its wheel through tyretoFollow.
            wheel.AddComponent<WheelCollider>();
            wheel.AddComponent<MeshRenderer>();
            wheel.AddComponent<rotateWheel>();
            var tyre = Obj("WaterTyre" + i, water.WaterTyres);
            tyre.AddComponent<TyreInWater>().tyretoFollow = wheel;
            Obj("WaterTyreMesh" + i, tyre).AddComponent<MeshRenderer>();
            // SandDust n is made under Sand n, which is under SandParticles.
            Obj("SandDust" + i, Obj("Sand" + i, water.SandParticle));
        }

        var pedestrian = Trigger<AccidentScript>("Pedestrian", null, 30, 30).gameObject;
        // The Strike clip is registered with a length of 2; it is the only clip the pedestrian's
        // Animation has.
        pedestrian.AddComponent<Animation>().clips["Strike"] = new AnimationState { length = 2 };
        var fishArea = Trigger<ActivateFIsh>("FishArea", null, 60, 220).gameObject;
        for (int i = 1; i <= 3; i++)
        {
            var fish = Obj("Fish" + i, fishArea);
            // Only fish 1 and 2 get a splineMove; fish 3 has none.
            if (i < 3) fish.AddComponent<SWS.splineMove>();
        }
    }

    static void Sounds()
    {
        var o = Obj("SoundManager");
        var sounds = o.AddComponent<SoundManager>();
        sounds.musicSource = o.AddComponent<AudioSource>();
        sounds.effectSource = o.AddComponent<AudioSource>();
        // Every public AudioClip field gets a clip named after the field, so playing buttonSound
        // prints "sound: buttonSound".
        foreach (var field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(sounds, new AudioClip { name = field.Name });
        }
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        // The position is set after the parent and is a world position, not one relative to the
        // parent: the arrow's (0, 3, 0) is 3 above the car only because the car sits at the
        // origin.
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static GameObject Button(string name, GameObject parent, Action onClick)
    {
        var o = Obj(name, parent);
        // Every button gets an Image, which Host's click command checks is enabled before it
        // clicks.
        o.AddComponent<Image>();
        o.AddComponent<Button>().onClick = onClick;
        return o;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static T Trigger<T>(string name, GameObject parent, float x, float z) where T : Component, new()
    {
        // Triggers always sit at height 0 and carry a BoxCollider besides their script.
        var o = Obj(name, parent, x, 0, z);
        o.AddComponent<BoxCollider>();
        return o.AddComponent<T>();
    }

    static void Ring(string name, GameObject parent, float x, float z)
    {
        // A ring is a RingHandler trigger with a MeshRenderer, so the show command can report a
        // ring as hidden when that renderer is off.
        Trigger<RingHandler>(name, parent, x, z).gameObject.AddComponent<MeshRenderer>();
    }
}
