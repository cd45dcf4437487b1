// The game's build list, as Unity's scenes would hold it: each builder makes the objects that the scripts use and
// wires every field that they read; the art (materials, clips, textures) is blank.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The order fixes each scene's index for Application.LoadLevel(int) and loadedLevel; the three
    /// mission scenes share one builder, so they get identical objects.
    /// </summary>
    public static readonly (string name, Action build)[] BuildList =
    {
        ("MainMenu", MainMenu),
        ("Tracks", Tracks),
        ("Store", Store),
        ("Jungle", Mission),
        ("Snow", Mission),
        ("City Test scaled", Mission)
    };

    /// <summary>
    /// The parent may be any component, and its transform is used; null makes a root object.
    /// Engine.Wake does nothing while a scene is being built, so Awake for these objects waits
    /// until LoadPending wakes them all after the builder returns.
    /// </summary>
    static GameObject Make(string name, Component parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each component gets an object of its own, named as given.
    /// </summary>
    static T Add<T>(string name, Component parent = null, bool active = true) where T : Component, new() => Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Names are numbered from 1: Many("Life", 3) gives Life1, Life2 and Life3.
    /// </summary>
    static GameObject[] Many(string name, int count, Component parent = null, bool active = true) =>
        Enumerable.Range(1, count).Select(i => Make(name + i, parent, active)).ToArray();

    /// <summary>
    /// Assets hold only a name, so the printed sound and material names show which one was used.
    /// </summary>
    static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static UILabel Label(string name, Component parent, string text = "", bool active = true)
    {
        var label = Add<UILabel>(name, parent, active);
        label.text = text;
        return label;
    }

    static UIPanel Panel(string name, bool active = true) => Add<UIPanel>(name, null, active);

    static UIButton LockedButton(string name, Component parent)
    {
        var button = Add<UIButton>(name, parent);
        Label("Locked", button, "Locked");
        return button;
    }

    /// <summary>
    /// The notification object starts inactive, so its Message label is not activeInHierarchy, and
    /// neither Show nor GameObject.Find sees it, until the object is switched on.
    /// </summary>
    static Notification Note()
    {
        var note = Add<Notification>("Notification", null, false);
        note.MyLabel = Label("Message", note);
        return note;
    }

    static void MainMenu()
    {
        var menu = Panel("Main Menu");
        Add<MenuManager>("MenuManager").L = Label("Loading", menu);
        var main = Add<Main>("Main");
        main.Adds = Make("Adds", menu);
        // More Games starts hidden.
        main.Moregame = Label("More Games", menu, "More Games", false).gameObject;
    }

    static void Store()
    {
        // Tagged so that Camera.main finds it.
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
        var ui = Panel("Store");
        var store = Add<StoreMenu>("StoreMenu");
        store.RaceBtn = LockedButton("Race", ui);
        store.BuyBtn = LockedButton("Buy", ui);
        // Three showroom cars priced 0, 500 and 1500 and named 1 to 3. Each sits inside an
        // inactive stand named Stand1 to Stand3 and has a renderer and three blank materials,
        // Colour0 to Colour2.
        store.CarsToDisplay = new[] { 0, 500, 1500 }.Select((price, i) =>
        {
            var car = Make("" + (i + 1), Make("Stand" + (i + 1), null, false).transform);
            car.AddComponent<MeshRenderer>();
            var display = car.AddComponent<ShowRoomDisplay>();
            display.MyPrice = price;
            display.MyMats = Enumerable.Range(0, 3).Select(c => Blank<Material>("Colour" + c)).ToArray();
            return car;
        }).ToArray();
        store.MainSound = Blank<AudioClip>("MainSound");
        store.Notify = Note();
        store.PriceTag = Make("PriceTag", ui);
        store.Price = Label("Price", ui);
        store.TotalPrice = Label("Cash", ui);
        store.Loading = Label("Loading", ui, "Loading...", false).gameObject;
    }

    /// <summary>
    /// Builds one track page: an inactive panel with five missions (Track1 Mission1 to Track1
    /// Mission5 for Track1), an active Next and an inactive Previous, in the order the tuple
    /// assignments below expect.
    /// </summary>
    static (GameObject, GameObject[], GameObject, GameObject) Track(string name)
    {
        var panel = Panel(name, false);
        return (panel.gameObject, Many(name + " Mission", 5, panel), Make("Next", panel), Make("Previous", panel, false));
    }

    static void Tracks()
    {
        var main = Panel("Tracks");
        var tracks = Add<TracksManager>("TracksManager");
        tracks.MainPanel = main.gameObject;
        tracks.Loading = Label("Loading", main, "Loading...", false).gameObject;
        tracks.LockLevel2 = Label("Track2 Lock", main, "Locked: 1000").gameObject;
        tracks.Notif = Note();
        (tracks.MissionsPanel1, tracks.T1Missions, tracks.NT1, tracks.PT1) = Track("Track1");
        (tracks.MissionsPanel2, tracks.T2Missions, tracks.NT2, tracks.PT2) = Track("Track2");
    }

    /// <summary>
    /// Jungle, Snow and City Test scaled all use this builder, so they differ only in the scene
    /// name the scripts read.
    /// </summary>
    static void Mission()
    {
        var gm = Add<GameManager>("GameManager");
        var gt = Add<GameTimer>("GameTimer");
        var mh = Add<MissionHandler>("MissionHandler");
        var iop = Add<InputOptions>("InputOptions");
        var sounds = Add<Sounds>("Sounds");
        sounds.gameObject.AddComponent<AudioSource>();
        // Reflection fills every public AudioClip field of Sounds with a blank clip named after
        // the field, so a new clip field needs no change here.
        foreach (var clip in typeof(Sounds).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            clip.SetValue(sounds, Blank<AudioClip>(clip.Name));
        }
        var yellow = Blank<Material>("Yellow");
        var blue = Blank<Material>("Blue");

        var screen = Panel("Screen");
        var hud = Panel("HUD");
        var controls = Panel("Controls", false);
        var missions = Panel("Missions");
        var lose = Panel("Lose", false);
        var win = Panel("Win", false);
        gm.pause = Panel("Pause", false);
        gm.HelpPanel = Panel("Help", false);
        gm.LoseGame = lose;
        gm.Wingame = win;
        gm.MainScore = Label("Cash", screen);
        gm.Lives = Many("Life", 3, screen).Select(l => l.AddComponent<UITexture>()).ToArray();
        // The order of these names matters: indices 6, 7, 8 and 9 (Brake, Park, Gear, Race) are
        // handed out below.
        gm.HudElements = new[] { "Pause", "Camera", "Rear", "Steer", "Left", "Right", "Brake", "Park", "Gear", "Race" }
            .Select(n => Add<UIButton>(n, hud).gameObject).ToArray();
        gm.ParkingBtn = gm.HudElements[7];
        gm.S = sounds;
        gm.IOP = iop;
        gm.GT = gt;
        gm.MH = mh;
        gm.ReviveLabel = Label("Revive", Make("Revive Button", lose).transform);
        gm.Lading = Label("Loading", Make("Loading Screen").transform, "Loading...", false).gameObject;
        gm.BlastParticles = Make("Blast", null, false);
        gm.PluginItems = Many("RCC Canvas", 2, null, false);
        gm.DashBoard = Make("DashBoard", null, false);
        gm.Needle = Make("Needle", gm.DashBoard.transform).transform;
        var mirrors = Add<RearCamerasClick>("Mirrors");
        gm.BackMirrors = Many("Mirror", 3, mirrors);
        foreach (var mirror in gm.BackMirrors)
        {
            mirror.AddComponent<UITexture>();
        }
        // The car cameras and IntroCamera all carry the MainCamera tag. The car cameras start
        // inactive, so Camera.main resolves to the intro camera until one of them is switched on.
        gm.CarCameras = Many("Car Camera", 3, null, false);
        foreach (var cam in gm.CarCameras)
        {
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            cam.AddComponent<RCC_Camera>();
            Make("Eye", Make("Pivot", cam.transform).transform);
        }
        var intro = Add<IntroCamera>("IntroCamera");
        intro.MH = mh;
        intro.gameObject.tag = "MainCamera";
        intro.gameObject.AddComponent<ScreenAdjust>().Cam = intro.gameObject.AddComponent<Camera>();
        gm.IntroCamera = intro.gameObject;
        gm.EnemyCarsToDisplay = Many("Enemy", 2);
        // Three player cars, all inactive and tagged Player, each with a 2 by 1 by 4 box collider
        // on itself and another on a child named Car.
        gm.CarsToDisplay = Enumerable.Range(1, 3).Select(i =>
        {
            var car = Make("Car " + i, null, false);
            car.tag = "Player";
            car.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
            car.AddComponent<RCC_CarControllerV3>();
            car.AddComponent<CollisionHandler>().GM = gm;
            car.AddComponent<Pathfinding.CarObstacleCollider>().GM = gm;
            Add<BoxCollider>("Car", car.transform).size = new Vector3(2, 1, 4);
            return car;
        }).ToArray();

        gt.GM = gm;
        gt.S = sounds;
        gt.CountDownLabel = Label("CountDown", screen);
        gt.CurrentTimeLabel = Label("Time", screen);
        gt.GearSlider = Add<Scrollbar>("Gear Slider", hud);
        gt.TimerEB = Add<EnergyBar>("Timer Bar", screen);
        gt.ScoreWin = Label("Score", win);
        gt.TimerWin = Label("Time", win);
        gt.TimerBestWin = Label("Best Time", win);
        gt.WatchAdBtn = Make("Watch Ad", lose, false);

        iop.GM = gm;
        iop.GT = gt;
        iop.SL = Add<UISlider>("Intensity", controls);
        iop.UseG = Add<UIToggle>("Use Gear", controls);
        iop.Offs = Many("Off", 3, controls);
        iop.HUD = hud.gameObject;
        iop.Controls = controls.gameObject;
        iop.Challenges = Panel("Challenges", false).gameObject;
        iop.Navigators = Many("Navigator", 2, hud);
        iop.SteeringWheel = Make("Steering Wheel", hud);
        iop.Gear = gm.HudElements[8];
        iop.RaceBtn = gm.HudElements[9];
        iop.BrakeBtn = gm.HudElements[6];
        iop.NoGear = Make("No Gear", hud);

        mh.GM = gm;
        mh.CurrentMissLabel = Label("Mission", missions);
        mh.CurrentLevel = Label("Level", missions);
        mh.Lock = Label("Locked", missions, "Locked", false).gameObject;
        // As many start positions and rotations as there are levels below, all zero.
        mh.PlayerPositions = new Vector3[20];
        mh.PlayerRotations = new Vector3[20];
        mh.Levels = Enumerable.Range(1, 20).Select(i =>
        {
            var level = Make("Level " + i, null, false);
            // The parking spot sits 20 units ahead of its level. With the level at the origin, its
            // 4 by 4 by 6 box spans x -2 to 2, y -2 to 2 and z 17 to 23.
            var spot = Add<ParkingCollider>("yellow aerrow", Make("park 1", level.transform).transform);
            spot.transform.localPosition = new Vector3(0, 0, 20);
            spot.gameObject.AddComponent<BoxCollider>().size = new Vector3(4, 4, 6);
            spot.Blue = blue;
            spot.Yellow = yellow;
            // Two Line renderers under the spot start with the same Yellow material the spot is
            // given.
            foreach (var line in Many("Line", 2, spot))
            {
                line.AddComponent<MeshRenderer>().material = yellow;
            }
            return level;
        }).ToArray();
        mh.Arrow = Add<DirectionArrow>("Arrow", Make("Arrow Holder").transform);

        // Twenty passengers tagged Passenger with Animators, plus twenty inactive picking points
        // and twenty inactive dropping points.
        var passengers = Add<Pathfinding.ParkingStretagy>("Passengers");
        passengers.GM = gm;
        passengers.Passengers = Many("Passenger", 20, passengers);
        foreach (var passenger in passengers.Passengers)
        {
            passenger.tag = "Passenger";
            passenger.AddComponent<Animator>();
        }
        passengers.Anims = new[] { Blank<RuntimeAnimatorController>("Idle"), Blank<RuntimeAnimatorController>("Walk") };
        passengers.PickingPoints = Many("Picking Point", 20, null, false);
        passengers.DroppingPoints = Many("Dropping Point", 20, null, false);

        Add<RanAwayCollider>("Getaway").GM = gm;
        Add<ScoreImplementation>("Coin");
        Add<HorizontalBarrier>("Barrier");
        var windmill = Add<RotateME>("Windmill");
        windmill.Rotate = windmill.Translate = true;
        windmill.RotSpeed = 1;
        windmill.XTrans_Limit = .1f;
        var lift = Add<RotateME>("Lift");
        lift.VerticalAnim = true;
        lift.UpperY = .1f;
        Make("Wall");
        // Road carries the tag that CarObstacleCollider skips, so touching it costs no life.
        Make("Road").tag = "Road";
    }
}
