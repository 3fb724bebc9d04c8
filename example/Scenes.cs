/*
 * Builds each scene in code and registers the builders with Host under the names
 * Application.LoadLevel passes on: Loading, MainMenu and Game. Make creates each named, tagged
 * object, parents it before setting its local position, and sets it active or not; the other
 * helpers add components to objects it makes. MainMenu wires UI button listeners straight to
 * tgGame, TrainSelect and GBNHZbtnReward methods, and leaves every popup but the main one
 * inactive. Game builds three line prefabs, a three-car train, the Control HUD in front of an
 * orthographic camera set apart from the track, and a person resource. Objects passed through
 * Host.Asset or Host.Resource are taken out of the scene list, so Build does not wake them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UiButton = UnityEngine.UI.Button;

/// <summary>
/// The scenes Unity would load, built in code: just the objects, fields, names and tags the scripts
/// look up, with blank placeholders for art and sound.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // fakeLoadingTime is set inside the builder, so it is already 1 when Host.Build sends
        // Awake and OnEnable after the builder returns.
        Host.Scene("Loading", () => Make("Loading").AddComponent<tgFakeLoading>().fakeLoadingTime = 1);
        Host.Scene("MainMenu", MainMenu);
        Host.Scene("Game", Game);
    }

    /// <summary>
    /// With no parent, x, y and z are world positions; an inactive object keeps its whole subtree
    /// out of Program's Find, which needs activeInHierarchy.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Children are named name plus an index from 0 and made inactive; Models("StarOn", parent, 3)
    /// gives StarOn0, StarOn1 and StarOn2.
    /// </summary>
    static GameObject[] Models(string name, Transform parent, int count)
    {
        var models = new GameObject[count];
        for (int i = 0; i < count; i++) models[i] = Make(name + i, parent, active: false);
        return models;
    }

    /// <summary>
    /// Program's tap invokes onClick only while the Button is enabled and interactable; a null
    /// click leaves onClick empty for callers that add a listener once their own component exists.
    /// </summary>
    static GameObject UIButton(string name, Transform parent, Action click, bool active = true)
    {
        GameObject g = Make(name, parent, active: active);
        g.AddComponent<Image>();
        UiButton button = g.AddComponent<UiButton>();
        if (click != null) button.onClick.AddListener(click);
        return g;
    }

    static Text UIText(string name, Transform parent) => Make(name, parent).AddComponent<Text>();

    /// <summary>
    /// Trigger is set for the speed limit, signal, exit and door boxes; the cars and the person get
    /// solid ones.
    /// </summary>
    static BoxCollider Box(GameObject g, float w, float h, float d, bool trigger = false)
    {
        BoxCollider box = g.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, d);
        box.isTrigger = trigger;
        return box;
    }

    static void MainMenu()
    {
        // Application.LoadLevel finds a builder only under the exact names given to Host.Scene in
        // Register; an unknown name makes Host.LoadPending clear the root objects and build
        // nothing.
        tgGame game = Make("tgGame").AddComponent<tgGame>();
        game.strSceneMainMenu = "MainMenu";
        game.strSceneGame = "Game";
        Transform canvas = Make("Canvas").transform;
        // Only MainMenuPopup starts active; the other popups and LocationLoading begin inactive,
        // so their buttons cannot be found by path until a script activates them.
        game.popupMainMenu = Make("MainMenuPopup", canvas);
        game.popupOptions = Make("Options", canvas, active: false);
        game.popupLevels = Make("LevelsPopup", canvas, active: false);
        game.popupShop = Make("Shop", canvas, active: false);
        game.popupLocation = Make("Location", canvas, active: false);
        game.popupPause = Make("Pause", canvas, active: false);
        game.popupWin = Make("Win", canvas, active: false);
        game.popupLose = Make("Lose", canvas, active: false);
        game.LocationLoading = Make("LocationLoading", canvas, active: false);

        Transform main = game.popupMainMenu.transform;
        UIButton("Start", main, game.btnStart);
        UIButton("OptionsOpen", main, () => game.btnOptionsOnOff(true));
        UIButton("OptionsBack", game.popupOptions.transform, () => game.btnOptionsOnOff(false));
        UIButton("Levels", main, () => { game.btnLevelsOnOff(true); game.LoadLevelButtons(); });
        UIButton("LevelsBack", game.popupLevels.transform, game.LevelsBack);
        UIButton("MoreGames", main, () => game.OpenGameURL("https://example.com/more-games"));
        UIButton("Quit", main, game.btnQuit);
        // imgSoundBtn is the Image that UIButton added to the Sound button, so sprites set on it
        // change that button.
        game.imgSoundBtn = UIButton("Sound", main, game.btnSoundOnOff).GetComponent<Image>();
        game.spSoundOn = new Sprite { name = "SoundOn" };
        game.spSoundOff = new Sprite { name = "SoundOff" };
        game.sliderSound = Make("SoundSlider", main).AddComponent<Slider>();

        var open = new Sprite { name = "LevelOpen" };
        var locked = new Sprite { name = "LevelLocked" };
        // game.levelMax is read while the builder runs, before tgGame gets Awake or Start, so it
        // holds its initial value; index i gets button Level(i+1) and nLevel i+1, e.g. index 0 is
        // Level1 with nLevel 1.
        game.levelBtns = new tgLevelBtn[game.levelMax];
        for (int i = 0; i < game.levelMax; i++)
        {
            // The listener is added only after tgLevelBtn exists, because it is that component's
            // LoadLevel; every level button shares the same open and locked sprites.
            GameObject g = UIButton("Level" + (i + 1), game.popupLevels.transform, null);
            tgLevelBtn level = g.AddComponent<tgLevelBtn>();
            level.nLevel = i + 1;
            level.text = UIText("Number", g.transform);
            level.imgBtn = open;
            level.imgBtnLocked = locked;
            g.GetComponent<UiButton>().onClick.AddListener(level.LoadLevel);
            game.levelBtns[i] = level;
        }
        game.starsOn = Models("StarOn", game.popupWin.transform, 3);
        game.starsOff = Models("StarOff", game.popupWin.transform, 3);
        UIButton("NextLevel", game.popupWin.transform, game.btnNextLevel);
        UIButton("Restart", game.popupWin.transform, game.btnRestart);
        UIButton("ToMainMenu", game.popupWin.transform, game.btnMainMenu);

        TrainSelect shop = Make("TrainSelect").AddComponent<TrainSelect>();
        game.Market = shop;
        Transform shopT = game.popupShop.transform;
        shop.Score = UIText("Score", shopT);
        shop.TrainNameText = UIText("TrainName", shopT);
        shop.TrainCost = UIText("TrainCost", shopT);
        shop.TrainsFirstWagon = Models("FirstWagon", shopT, 7);
        shop.TrainsSecondWagon = Models("SecondWagon", shopT, 7);
        shop.buttonNext = UIButton("Next", shopT, shop.Next);
        // Prev starts inactive, so only Next can be tapped at first; the wagon models are
        // FirstWagon0 to FirstWagon6 and SecondWagon0 to SecondWagon6, all inactive.
        shop.buttonPrev = UIButton("Prev", shopT, shop.Prev, active: false);
        shop.Buy = UIButton("Buy", shopT, shop.BuyShip);
        // SaveLocalData runs before ShopNext within the same click.
        shop.Play = UIButton("Play", shopT, () => { shop.SaveLocalData(); game.ShopNext(); });
        UIButton("ShopBack", shopT, game.ShopBack);
        shop.sliders = new Slider[3];
        shop.money = new Text[3];
        shop.buybutton = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // n copies i so each listener keeps its own index; the loop variable is shared, so
            // capturing i directly would make all three listeners call buyUP(3).
            int n = i;
            shop.sliders[i] = Make("Upgrade" + i + "Level", shopT).AddComponent<Slider>();
            shop.sliders[i].maxValue = 10;
            shop.money[i] = UIText("Upgrade" + i + "Price", shopT);
            shop.buybutton[i] = UIButton("Upgrade" + i, shopT, () => shop.buyUP(n));
        }

        // The reward object is made an asset before its GBNHZshowReward is added, so Build never
        // wakes it; GBNHZbtnReward.Click copies it with Instantiate and sets btn on the copy.
        GameObject rewardShow = Host.Asset(Make("GBNHZshowReward"));
        GameObject reward = UIButton("GBNHZbtnReward", shopT, null);
        GBNHZbtnReward rewardButton = reward.AddComponent<GBNHZbtnReward>();
        rewardButton.showReward = rewardShow.AddComponent<GBNHZshowReward>();
        reward.GetComponent<UiButton>().onClick.AddListener(rewardButton.Click);

        Transform location = game.popupLocation.transform;
        // CircleLine is a plain button for location 0; the other two are locked line buttons whose
        // buy index is one less than their location, e.g. BakerlooLine sets location 1 and buys 0.
        UIButton("CircleLine", location, () => game.SetLocation(0));
        game.BakerlooLineButton = LineButton("BakerlooLine", location, () => game.SetLocation(1), () => game.LocationBuy(0));
        game.JubeleeLineButton = LineButton("JubeleeLine", location, () => game.SetLocation(2), () => game.LocationBuy(1));
        UIButton("LocationBack", location, game.LocationBack);
        UIButton("LocationNext", location, game.LocationNext);

        // These objects only carry their components; nothing here sets their fields.
        Make("GBNHZinit").AddComponent<GBNHZinit>();
        Make("GBNHZshow").AddComponent<GBNHZshow>();
        Make("GBNHZCrosspromoShow").AddComponent<GBNHZCrosspromoShow>();
    }

    /// <summary>
    /// The line button starts not interactable, so tapping it only waits a frame; its ButtonBuy
    /// child is reached as "BakerlooLine/ButtonBuy" or "JubeleeLine/ButtonBuy".
    /// </summary>
    static GameObject LineButton(string name, Transform parent, Action choose, Action buy)
    {
        GameObject line = UIButton(name, parent, choose);
        line.GetComponent<UiButton>().interactable = false;
        Make("Locked", line.transform);
        UIButton("ButtonBuy", line.transform, buy);
        return line;
    }

    /// <summary>
    /// 300 waypoints 5 apart put the last one at z 1500.
    /// </summary>
    const int Waypoints = 300;

    /// <summary>
    /// A line: waypoints 5 apart along z, a speed limit, a signal and a station ahead of the start. The
    /// train starts at z 80 and is 40 long, so it can stop with the engine past the station's Exit and
    /// the end car short of it.
    /// </summary>
    static GameObject Line(int index)
    {
        GameObject line = Make("Line" + index);
        Transform group = Make("WayPointsGroup", line.transform).transform;
        for (int i = 1; i <= Waypoints; i++) Make((index == 0 ? "WayPoint" : "Waypoint") + i, group, 0, 0, i * 5);

        // Ahead of the train the triggers come in order: speed limit at z 100, signal at 120,
        // station Exit at 150.
        GameObject limit = Make("SpeedLimit", line.transform, 0, 0, 100);
        Box(limit, 10, 4, 1, true);
        cupofspeed cup = limit.AddComponent<cupofspeed>();
        cup.speedmax = 40;
        cup.time = 3;
        cup.limitimage = new Sprite { name = "SpeedLimitSign" };
        Box(Make("SemaforPref", line.transform, 0, 0, 120), 10, 4, 1, true);

        Transform station = Make("Station", line.transform, 0, 0, 150).transform;
        Box(Make("Exit", station), 10, 4, 1, true).gameObject.AddComponent<Exit>();
        // Positions are local to the station at z 150: door 0 and spawn 0 sit at world z 140, door
        // 1 and spawn 1 at 125; station cameras stand at x 8 for i 0 and x -8 for i 1, at z 140,
        // and the back ones at 160.
        for (int i = 0; i < 2; i++)
        {
            Make("Spawn" + i, station, 6, 0, -10 - 15 * i, "spawn");
            Box(Make("TrainDoor" + i, station, 2, 0, -10 - 15 * i, "Point"), 1, 2, 2, true);
            Make("CamStation" + i, station, 8 - 16 * i, 3, -10, "camst");
            Make("CamStationBack" + i, station, 8 - 16 * i, 3, 10, "camstback");
        }
        // The whole line leaves the scene as an asset, so none of the three lines wakes;
        // InitScript receives them as prefabs in Lines.
        return Host.Asset(line);
    }

    static trainCar Car(string name, Train train, trainCar target, int indexer)
    {
        // Each car is an 18-long solid box with an Ahead child 5 in front of its centre; target is
        // the car in front, or the car itself for the engine, and indexer is its place counted
        // from 0.
        GameObject g = Make(name);
        Box(g, 2, 2, 18);
        trainCar car = g.AddComponent<trainCar>();
        car.trainDistCorrector = 20;
        car.trainScr = train;
        car.target = target == null ? g : target.gameObject;
        car.indexer = indexer;
        car.bonustranform = Make("Ahead", g.transform, 0, 0, 5);
        // trainCar moves the engine's model; the other cars carry their own.
        car.TrainObj = target == null ? Make(name + "Model") : g;
        // Each TrainObj gets seven inactive models, Model0 to Model6, and a Doors child tagged
        // VagonAnimator that carries an Animator.
        car.trains = Models("Model", car.TrainObj.transform, 7);
        car.audiobrakes = g.AddComponent<AudioSource>();
        car.audiost = g.AddComponent<AudioSource>();
        Make("Doors", car.TrainObj.transform, tag: "VagonAnimator").AddComponent<Animator>();
        return car;
    }

    static GameObject GuiButton(string name, Transform hud, float x, float y, float w = 1.5f, float h = 1.5f, bool shown = true)
    {
        // The box lets Program's Hold raycast onto the button through the GUI camera; shown false
        // hides only the SpriteRenderer, so a hidden button can still be tapped.
        GameObject g = Make(name, hud, x, y);
        Box(g, w, h, 1);
        g.AddComponent<SpriteRenderer>().enabled = shown;
        return g;
    }

    static Renderer Sign(string name, Transform hud)
    {
        // Returned as Renderer; ControlAddon.engine needs a SpriteRenderer, and the caller's cast
        // back holds because a SpriteRenderer is what is added.
        Renderer sign = Make(name, hud).AddComponent<SpriteRenderer>();
        sign.enabled = false;
        return sign;
    }

    static void Game()
    {
        InitScript init = Make("InitScript").AddComponent<InitScript>();
        // Lines are passed in index order, so Lines[0] is the line whose waypoints are spelt
        // WayPoint.
        init.Lines = new[] { Line(0), Line(1), Line(2) };

        GameObject trainObject = Make("Train");
        trainObject.AddComponent<AudioSource>();
        Train train = trainObject.AddComponent<Train>();
        // Cars are chained front to back: PLAYER has no target, car1 follows it and end follows
        // car1; only the engine is tagged Player and flagged engine and MainEngine, and only end
        // is flagged end.
        trainCar engine = Car("PLAYER", train, null, 0);
        engine.engine = engine.MainEngine = true;
        engine.tag = "Player";
        trainCar car = Car("car1", train, engine, 1);
        trainCar end = Car("end", train, car, 2);
        end.end = true;
        train.trainCar = engine;
        init.Train = trainObject;
        init.FirstCar = engine.TrainObj;
        init.MainCar = engine;
        // TrainCarts carries the model arrays of car1 and end, in that order, not the engine's.
        init.TrainCarts = new[] { new TrainCartsTypesArray { TrainCartType = car.trains }, new TrainCartsTypesArray { TrainCartType = end.trains } };
        Make("Selectedtrain").AddComponent<Selectedtrain>().trains = Models("Selected", null, 3);

        Control control = Make("Control").AddComponent<Control>();
        control.gameObject.AddComponent<AudioSource>();
        control.snd1 = Make("Speaker").AddComponent<AudioSource>();
        control.sound_door = new AudioClip { name = "door" };
        control.Butt = new AudioClip { name = "button" };
        control.ad = new AudioClip { name = "announcement" };
        control.ad1 = new AudioClip { name = "announcement1" };
        control.Toot = new AudioClip { name = "toot" };
        control.doorclose = new AudioClip { name = "doorclose" };
        control.sprite_open = new Sprite { name = "DoorOpen" };
        control.sprite_close = new Sprite { name = "DoorClosed" };
        // The main camera rides on the engine's model, and Camera.main, and so
        // Input.MouseMessages, finds it by its MainCamera tag.
        control.cam = Make("MainCamera", engine.TrainObj.transform, tag: "MainCamera").AddComponent<Camera>();
        control.Cabin = Make("Cabin", engine.TrainObj.transform);
        control.center = engine.gameObject;
        control.trainCar = engine;
        train.control = control;

        // The GUI camera at (0, -100, -10) faces the HUD at (0, -100, 0), 10 units ahead and 100
        // below the track; because it is orthographic, Program's Hold tries it before the main
        // camera.
        control.GUICam = Make("GUICamera", null, 0, -100, -10).AddComponent<Camera>();
        control.GUICam.orthographic = true;
        Transform hud = Make("HUD", null, 0, -100, 0).transform;
        // The accelerator box is 1.5 wide and 4 tall and spans local y -2.5 to 1.5, so hold
        // acceleration_btn FRAMES DY hits it for any DY from -2 to 2; the Lever sits at its bottom
        // edge.
        GuiButton("acceleration_btn", hud, -7, -0.5f, 1.5f, 4);
        control.Icon_acceleration = Make("Lever", hud, -7, -2.5f);
        GuiButton("stop_btn", hud, -5, -3);
        control.openDoor = GuiButton("open_door", hud, 7, -3, shown: false);
        GuiButton("camera_btn", hud, 7, 3);
        GuiButton("toot_btn", hud, 5, 3);
        GuiButton("pause_btn", hud, -7, 4);
        control.resume = GuiButton("resume_btn", hud, 0, 1.5f, shown: false);
        control.replay = GuiButton("replay_btn", hud, 0, -0.5f, shown: false);
        control.quit = GuiButton("quit_btn", hud, 0, -2.5f, shown: false);
        // These TextMesh scores are among the texts that Program's show prints.
        control.scoreText = Make("Score", hud, 0, 4).AddComponent<TextMesh>();
        control.scoreTextadd = Make("ScoreAdd", hud, 2, 4).AddComponent<TextMesh>();
        control.scoreTextpenalty = Make("Penalty", hud, 2, 3).AddComponent<TextMesh>();
        train.Pointer = Make("Pointer", hud, -3, 4);
        train.Pointer.AddComponent<TextMesh>();
        // Revive is an inactive UI button at the root, so it cannot be tapped until a script
        // activates it.
        control.Revive = UIButton("Revive", null, control.ResumeCall, active: false);
        control.screenFader = Make("ScreenFader").AddComponent<ScreenFader>();
        control.screenFader.overlay = Sign("Overlay", hud);
        // showOnEnable is already false when Host wakes the object, so its OnEnable sees false.
        control.GbnhZshow = Make("GBNHZshow").AddComponent<GBNHZshow>();
        control.GbnhZshow.showOnEnable = false;

        ControlAddon addon = Make("ControlAddon").AddComponent<ControlAddon>();
        addon.engine = (SpriteRenderer)Sign("engine", hud);
        addon.engineFailed = Sign("EngineFailed", hud);
        addon.stationFailed = Sign("StationFailed", hud);
        addon.stopFailed = Sign("StopFailed", hud);
        addon.doorFailed = Sign("DoorFailed", hud);

        SemaforManager semafor = Make("SemaforManager").AddComponent<SemaforManager>();
        semafor.mat = new Material();
        semafor.red = new Texture { name = "red" };
        semafor.green = new Texture { name = "green" };
        semafor.gray = new Texture { name = "gray" };

        // The map under the HUD follows the engine's transform; its station icon is an asset whose
        // IconStation text is the TextMesh on the same object.
        MapStation map = Make("MapStation", hud, 8, 0).AddComponent<MapStation>();
        map.trPlayer = engine.transform;
        map.MyTrain = engine;
        map.lineSpr = Make("MapLine", map.transform).AddComponent<SpriteRenderer>();
        map.trainSpr = Make("MapTrain", map.transform).AddComponent<SpriteRenderer>();
        GameObject icon = Host.Asset(Make("IconStation"));
        icon.AddComponent<IconStation>().text = icon.AddComponent<TextMesh>();
        map.prefPointStation = icon;

        // The person prefab has its NavMeshAgent disabled and is kept out of the scene;
        // Resources.Load("peoples") returns this object.
        GameObject person = Make("peoples");
        Box(person, 0.5f, 2, 0.5f);
        person.AddComponent<NavMeshAgent>().enabled = false;
        person.AddComponent<Animator>();
        person.AddComponent<AI>();
        Host.Resource("peoples", person);
    }
}
