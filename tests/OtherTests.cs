/*
 * Runs scripted checks on the game's menu, level-unlock, traffic, bot, optimizer and helper
 * components, each test building its own scene through the GameTest base. Most tests follow the
 * same order: seed PlayerPrefs, load or name a scene, create objects inside Host.Build, then
 * advance with Do and assert on scene names, PlayerPrefs keys and component state. Static game
 * state such as Screen2.mission and Global.reverse carries across scene loads within a test, so
 * several tests set it before building the next screen. The Camera, OldMenu and Menu3 helpers
 * supply the scene wiring that the screen scripts read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherTests : GameTest
{
    /// <summary>
    /// Builds an orthographic camera placed at z = -10, so objects made at z = 0 sit in front of
    /// it.
    /// </summary>
    static Camera Camera(string name, string tag = "Untagged")
    {
        Camera camera = Make(name, 0, 0, -10, tag).AddComponent<Camera>();
        camera.orthographic = true;
        return camera;
    }

    /// <summary>An old menu screen: its script, a GUI camera, a fader and buttons seen by the camera.</summary>
    static T OldMenu<T>(string scene, params string[] buttons) where T : MonoBehaviour
    {
        // The intro music is registered as a resource before the scene loads, so Screen1 can find
        // it.
        Host.Resource("Music_intro", new GameObject("Music_intro"));
        Host.Load(scene);
        T screen = null;
        Host.Build(() =>
        {
            // Buttons are spaced two units apart from x = -2, so a two-button screen puts them at
            // -2 and 0.
            for (int i = 0; i < buttons.Length; i++) Box(Make(buttons[i], i * 2 - 2));
            ScreenFader fader = new GameObject("Fader").AddComponent<ScreenFader>();
            fader.overlay = fader.gameObject.AddComponent<Renderer>();
            fader.text = new GameObject("FaderText");
            screen = new GameObject("Screen").AddComponent<T>();
            screen.gameObject.AddComponent<AudioSource>();
            typeof(T).GetField("screenFader").SetValue(screen, fader);
            typeof(T).GetField("GUICam").SetValue(screen, Camera("GUICam"));
        });
        return screen;
    }

    [Fact]
    public void Screen1FadesInAndThenLoadsScreen2()
    {
        // Fade timing, checked case by case: tapping play starts FadeState.In, the level is still
        // Screen1 after 20 waits and becomes Screen2 after 10 more.
        Screen1 screen = OldMenu<Screen1>("Screen1", "play_bt");
        Do("wait 1");
        // Exactly one Music_intro object must exist after the first wait.
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Music_intro");
        Do("tap play_bt");
        Assert.Equal(ScreenFader.FadeState.In, screen.screenFader.fadeState);
        Do("wait 20");
        Assert.Equal("Screen1", Application.loadedLevelName);
        Do("wait 10");
        Assert.Equal("Screen2", Application.loadedLevelName);
    }

    [Fact]
    public void Screen2LoadsTheMissionsGameAndScreen3GoesBackOrOn()
    {
        // Screen2.mission is static, so the value set by tapping mission3 survives into the next
        // screen.
        Screen2 screen2 = OldMenu<Screen2>("Screen2", "MoreGames", "mission3");
        Do("tap mission3");
        Assert.Equal(3, Screen2.mission);
        Assert.Equal(ScreenFader.FadeState.In, screen2.screenFader.fadeState);
        Do("wait 30");
        Assert.Equal("Game3", Application.loadedLevelName);

        // Mission is set to 2 before Screen3 is built, so Screen3 starts from a known mission
        // value.
        Screen2.mission = 2;
        Screen3 screen3 = OldMenu<Screen3>("Screen3", "back_bt", "ok_bt");
        // Music_play is made after Screen3 is built, and it must be gone one wait later.
        Host.Build(() => Make("Music_play"));
        Do("wait 1");
        Assert.Null(GameObject.Find("Music_play"));
        Assert.False(screen3.screenFader.text.activeSelf);
        Do("tap ok_bt");
        // Tapping ok sets textOn first; the fader text object only becomes active after a few
        // waits.
        Assert.True(screen3.screenFader.textOn);
        Do("wait 5");
        Assert.True(screen3.screenFader.text.activeSelf);
        Do("wait 30");
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void FaderDarkensClearsAndDims()
    {
        ScreenFader fader = OldMenu<Screen3>("Screen3").screenFader;
        // Alpha timeline while fading in: 0.4 after 10 waits, then InEnd at full alpha 1 after 20
        // more.
        fader.fadeState = ScreenFader.FadeState.In;
        Do("wait 10");
        Assert.Equal(0.4f, fader.overlay.material.color.a, 3);
        Do("wait 20");
        Assert.Equal(ScreenFader.FadeState.InEnd, fader.fadeState);
        Assert.Equal(1, fader.overlay.material.color.a);
        fader.fadeState = ScreenFader.FadeState.Pausa;
        // With timeScale at 0 the Pausa state still reaches alpha 0.5, so that state is expected
        // to keep running while time is frozen.
        Time.timeScale = 0;
        Do("wait 30");
        Assert.Equal(0.5f, fader.overlay.material.color.a, 3);
        // After Out has run for 30 waits, the overlay renderer is disabled.
        fader.fadeState = ScreenFader.FadeState.Out;
        Do("wait 30");
        Assert.False(fader.overlay.enabled);
    }

    /// <summary>Menu3: level buttons and level purchases, clicked through ButtonMy.</summary>
    static LevelContainer Menu3(int score)
    {
        // The score is written before Menu3 loads, so the menu reads 2500 on its first frame.
        PlayerPrefs.SetInt("Score", score);
        Host.Load("Menu3");
        LevelContainer levels = null;
        Host.Build(() =>
        {
            Camera("Camera", "MainCamera");
            levels = new GameObject("Levels").AddComponent<LevelContainer>();
            levels.textLevels = new TextMesh[6];
            levels.buttonbuy = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // Level buttons run along y = 2 from x = -8 in steps of 1.5, and the buy buttons
                // sit under them at y = -2.
                GameObject level = Make("Level" + (i + 1), i * 1.5f - 8, 2);
                level.AddComponent<SpriteRenderer>();
                level.AddComponent<ButtonMy>();
                Box(level);
                // Each number TextMesh is parented to its level button, so Level1 to Level6 line
                // up with textLevels[0] to textLevels[5].
                levels.textLevels[i] = new GameObject("Number").AddComponent<TextMesh>();
                levels.textLevels[i].transform.parent = level.transform;
                levels.buttonbuy[i] = Make("buy" + i, i * 1.5f - 8, -2);
                levels.buttonbuy[i].AddComponent<SpriteRenderer>();
                levels.buttonbuy[i].AddComponent<ButtonMy>();
                Box(levels.buttonbuy[i]);
            }
            MyButtomEvents events = new GameObject("Events").AddComponent<MyButtomEvents>();
            // The Money TextMesh is where the menu shows the remaining score after a purchase.
            events.Score = new GameObject("Money");
            events.Score.AddComponent<TextMesh>();
        });
        // One wait lets the menu set up its level texts before the test reads them.
        Do("wait 1");
        return levels;
    }

    [Fact]
    public void LevelsOpenWhenBoughtWithScore()
    {
        LevelContainer levels = Menu3(2500);
        // At the start only level 1 shows its number; level 2 has no text because it is still
        // locked.
        Assert.Equal("1", levels.textLevels[0].text);
        Assert.Null(levels.textLevels[1].text);
        // Tapping the locked Level3 leaves the scene on Menu3 and sets the button's colour to
        // white.
        Do("tap Level3");
        Assert.Equal("Menu3", Application.loadedLevelName);
        Assert.Equal(Color.white, Get<SpriteRenderer>("Level3").material.color);
        // Buying level 2 costs 2000: 2500 - 2000 leaves 500, LS becomes 1, and the next buy button
        // becomes active.
        Do("tap buy1");
        Assert.Equal(1, PlayerPrefs.GetInt("LS"));
        Assert.Equal(500, PlayerPrefs.GetInt("Score"));
        Assert.Equal("500", Get<TextMesh>("Money").text);
        Assert.Equal("2", levels.textLevels[1].text);
        Assert.True(levels.buttonbuy[2].activeSelf);
        // With 500 left, buy2 does not go through and LS stays 1.
        Do("tap buy2");
        Assert.Equal(1, PlayerPrefs.GetInt("LS"));
        // Tapping Level6 stays on Menu3 but sets Global.reverse; tapping an open level then clears
        // it, loads Game1 and records level 2 in Global.currentLVL.
        Do("tap Level6");
        Assert.Equal("Menu3", Application.loadedLevelName);
        Assert.True(Global.reverse);
        Do("tap Level2");
        Assert.Equal("Game1", Application.loadedLevelName);
        Assert.False(Global.reverse);
        Assert.Equal(2, Global.currentLVL);
    }

    [Fact]
    public void FinishedRunUnlocksItsLevelAndReturnsToMenu3()
    {
        // With LS at 3 and reverse set, one unlock raises LS to 5.
        PlayerPrefs.SetInt("LS", 3);
        Host.Load("Game2");
        Global.reverse = true;
        LevelUnLocker unlocker = null;
        Host.Build(() => unlocker = new GameObject("Unlocker").AddComponent<LevelUnLocker>());
        unlocker.LevelUnLock();
        Assert.Equal(5, PlayerPrefs.GetInt("LS"));
        // A second unlock with reverse cleared leaves LS at 5, so only the reverse run changes it
        // here.
        Global.reverse = false;
        unlocker.LevelUnLock();
        Assert.Equal(5, PlayerPrefs.GetInt("LS"));
        // The scene stays on Game2 for 119 waits and moves to Menu3 on the 120th.
        Do("wait 119");
        Assert.Equal("Game2", Application.loadedLevelName);
        Do("wait 1");
        Assert.Equal("Menu3", Application.loadedLevelName);
    }

    [Fact]
    public void GameManagerAndMenuManagerShareProgressStarsAndTheLevelList()
    {
        // Seeds progress for location 1: current level 3, ended level 2, three stars on lvl1 and
        // two on lvl3.
        PlayerPrefs.SetInt("Location", 1);
        PlayerPrefs.SetInt("LevelCurrent1", 3);
        PlayerPrefs.SetInt("LevelEnded1", 2);
        PlayerPrefs.SetInt("lvl1", 3);
        PlayerPrefs.SetInt("lvl3", 2);
        // Both managers get the same five star sprites, so a sprite's position in the array is
        // what the star assertions compare.
        var sprites = Enumerable.Range(0, 5).Select(i => new Sprite { name = "star" + i }).ToArray();
        MenuManager menu = null;
        // The menu scene is built under the name "menu" before the game scene is loaded, and the
        // test later expects LoadMenulLevel to come back to it.
        Host.Scene("menu", () =>
        {
            menu = new GameObject("MenuManager").AddComponent<MenuManager>();
            menu.MainMenu = new GameObject("Main").AddComponent<RectTransform>();
            menu.LocationsMenu = new GameObject("Locations").AddComponent<RectTransform>();
            menu.LevelMenu = new GameObject("Levels").AddComponent<RectTransform>();
            menu.star = sprites;
            menu.lvlButtons = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                menu.lvlButtons[i] = new GameObject("Level" + i);
                menu.lvlButtons[i].AddComponent<Image>();
                new GameObject("Image").AddComponent<Image>().transform.parent = menu.lvlButtons[i].transform;
                new GameObject("Text").transform.parent = menu.lvlButtons[i].transform;
            }
            menu.locationButtons = new GameObject[2];
            menu.textLoading = new GameObject("Loading");
            menu.textLoading.AddComponent<Text>();
            // The loading text starts inactive.
            menu.textLoading.SetActive(false);
            menu.playerInfo.LevelsMax = new[] { 5, 5 };
        });
        Host.Load("game");
        GameManager game = null;
        Host.Build(() =>
        {
            game = new GameObject("GameManager").AddComponent<GameManager>();
            game.screenGame = new GameObject("ScreenGame");
            game.screenLose = new GameObject("ScreenLose");
            game.screenWin = new GameObject("ScreenWin");
            new GameObject("Image").AddComponent<Image>().transform.parent = game.screenWin.transform;
            game.star = sprites;
        });
        Do("wait 1");
        // ChangeState("Pause") is expected to freeze time; the return to the menu must set
        // timeScale back to 1.
        game.ChangeState("Pause");
        Assert.Equal(0, Time.timeScale);
        // Winning with 1 star leaves lvl3 at its stored 2, so a weaker run does not lower a saved
        // score, while the win screen still shows sprite 1.
        game.playerInfo.Star = 1;
        game.Win();
        Assert.Equal(2, PlayerPrefs.GetInt("lvl3"));
        Assert.Equal(sprites[1], game.screenWin.transform.Find("Image").GetComponent<Image>().sprite);
        game.LoadMenulLevel();
        Do("wait 2");
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        // On return the level menu is open instead of the main menu.
        Assert.True(menu.LevelMenu.gameObject.activeSelf);
        Assert.False(menu.MainMenu.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("levels"));
        Image Star(int i) => menu.lvlButtons[i].transform.Find("Image").GetComponent<Image>();
        // Star images per button: lvl1 = 3 gives sprite 3, lvl3 = 2 gives sprite 2, button 3 shows
        // sprite 0 and button 4 shows sprite 4.
        Assert.Equal(sprites[3], Star(0).sprite);
        Assert.Equal(sprites[2], Star(2).sprite);
        Assert.Equal(sprites[0], Star(3).sprite);
        Assert.Equal(sprites[4], Star(4).sprite);
        // LoadLevel(5) does not leave the menu.
        menu.LoadLevel(5);
        Assert.Equal("menu", Application.loadedLevelName);
        // LoadSurvival writes 10 into LevelCurrent1; a later LoadLevel(4) writes 4 and loads the
        // scene named level2.
        menu.LoadSurvival();
        Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent1"));
        menu.LoadLevel(4);
        Do("wait 1");
        Assert.Equal(4, PlayerPrefs.GetInt("LevelCurrent1"));
        Assert.Equal("level2", Application.loadedLevelName);
    }

    [Fact]
    public void ClicksSpawnTrafficAndTheButtonLoadsTheNextScene()
    {
        CameraGUI gui = null;
        Host.Build(() =>
        {
            gui = Camera("Camera").gameObject.AddComponent<CameraGUI>();
            // The Car asset is what a click on the ground clones, which shows up as Car(Clone).
            gui.AI = Host.Asset(new GameObject("Car"));
            gui.nextScene = "Traffic2";
            Box(Make("Ground", 0, 0, 0, "Ground"));
            Make("Node", 0, 0, 0, "Node");
            Make("Agent", 0, 0, 0, "Player");
        });
        // The counters start at x = 1, and after one ground tap y is 2.
        Assert.Equal(1, gui.x);
        Do("tap Ground");
        Assert.Equal(2, gui.y);
        Assert.NotNull(GameObject.Find("Car(Clone)"));
        // Holds the pointer near the top-left corner, the spot the test expects to hit the button
        // that loads nextScene.
        Host.mousePosition = new Vector3(Screen.width / 128 + 10, Screen.height - 15, 0);
        Host.mouseHeld = true;
        Do("wait 1");
        // The scene changes only after the pointer is released.
        Host.mouseHeld = false;
        Do("wait 1");
        Assert.Equal("Traffic2", Application.loadedLevelName);
    }

    [Fact]
    public void WaypointsLinkNodesAndFollowTheirTrafficLight()
    {
        Waypoint waypoint = null;
        TrafficLight light = null;
        Host.Build(() =>
        {
            light = new GameObject("Light").AddComponent<Light>().gameObject.AddComponent<TrafficLight>();
            GameObject node = Make("Waypoint", 0, 0, 0, "Node");
            Box(node);
            waypoint = node.AddComponent<Waypoint>();
            waypoint.gameObject.AddComponent<Renderer>();
            waypoint.possibleNodes = new GameObject[4];
            // The waypoint is a traffic node tied to the light object, so its redLight flag
            // follows that light.
            waypoint.trafficNode = true;
            waypoint.trafficLight = light.gameObject;
            Box(Make("Ahead", 0, 0, 6, "Node"));
            Box(Make("Right", 4, 0, 0, "Node"));
            // Ahead (6 units along z) fills slot 0 and Right (4 units along x) fills slot 2. Far,
            // 20 units away, is not linked, and slots 1 and 3 stay null.
            Box(Make("Far", -20, 0, 0, "Node"));
        });
        Assert.Equal(new[] { "Ahead", null, "Right", null }, waypoint.possibleNodes.Select(n => n?.name));
        Assert.False(waypoint.GetComponent<Renderer>().enabled);
        // Light timeline in cumulative waits: red with redLight set at 60; green at 360 while the
        // waypoint still reports red; redLight clear at 610; red again at 1110.
        Do("wait 60");
        Assert.True(waypoint.redLight);
        Assert.Equal(Color.red, light.GetComponent<Light>().color);
        Do("wait 300");
        Assert.Equal(Color.green, light.GetComponent<Light>().color);
        Assert.True(waypoint.redLight);
        Do("wait 250");
        Assert.False(waypoint.redLight);
        Do("wait 500");
        Assert.Equal(Color.red, light.GetComponent<Light>().color);
    }

    [Fact]
    public void BotWalksToItsPointAndGoesThere()
    {
        botout bot = null;
        Host.Build(() =>
        {
            new GameObject("Train").AddComponent<Train>().enabled = false;
            // The botout-tagged box at x = 10 is the point the bot walks to.
            Box(Make("Out", 10, 0, 0, "botout"), true);
            bot = Make("Bot").AddComponent<botout>();
            bot.gameObject.AddComponent<NavMeshAgent>();
            bot.gameObject.AddComponent<Animator>();
            Box(bot.gameObject);
        });
        // After one wait the agent heads for (10, 0, 0), and the animator has switch 1 and speed
        // 0.7.
        Do("wait 1");
        Assert.Equal(new Vector3(10, 0, 0), bot.GetComponent<NavMeshAgent>().destination);
        Assert.Equal(1, bot.GetComponent<Animator>().GetInteger("switch"));
        Assert.Equal(0.7f, bot.GetComponent<Animator>().speed);
        Do("wait 100");
        // After 101 waits the bot has covered about 4 of the 10 units.
        Assert.Equal(4, bot.transform.position.x, 1);
        Do("wait 150");
        // Unity's overloaded == reports a destroyed object as null, so this checks the bot was
        // removed by wait 251.
        Assert.True(bot == null);
    }

    [Fact]
    public void BotTrainDrivesOnAtItsHeightAndPassengersIdleWhileDoorsAreShut()
    {
        PlayerPrefs.SetInt("Line", 0);
        Host.Load("Game");
        trainbot train = null, turned = null;
        Host.Build(() =>
        {
            // Both trains start at height 5 with speed 10; the second one is turned 90 degrees
            // about y.
            train = Make("BotTrain", 0, 5, 300).AddComponent<trainbot>();
            train.speed = 10;
            turned = Make("TurnedBotTrain", 0, 5, 300).AddComponent<trainbot>();
            turned.speed = 10;
            turned.transform.eulerAngles = new Vector3(0, 90, 0);
        });
        GameObject person = (GameObject)Object.Instantiate(Resources.Load("peoples"), new Vector3(6, 0, 140), Quaternion.identity);
        Do("wait 50");
        // After 50 waits each train has moved 10 units along its own forward axis (z for the
        // first, x for the turned one) and stays at height 5.
        Assert.Equal(310, train.transform.position.z, 1);
        Assert.Equal(5, train.transform.position.y);
        Assert.Equal(10, turned.transform.position.x, 1);
        Assert.Equal(300, turned.transform.position.z, 1);
        Assert.Equal(new Vector3(6, 0, 140), person.transform.position);
        Assert.Equal(0, person.GetComponent<Animator>().GetInteger("switch"));
    }

    [Fact]
    public void OptimizersHideFarObjects()
    {
        Optimizer optimizer = null;
        treeopt trees = null;
        Renderer near = null, far = null, hidden = null;
        GameObject lod = null, player = null;
        var row = new GameObject[1001];
        Host.Build(() =>
        {
            player = Make("PLAYER");
            Camera("Camera", "MainCamera");
            optimizer = Make("Optimizer").AddComponent<Optimizer>();
            optimizer.gtag = "Lod";
            // sqrDist 2500 is a squared range, so the cut-off is 50 units: NearLod at 10 stays on
            // and FarLod at 100 is switched off.
            optimizer.sqrDist = 2500;
            optimizer.on = true;
            Make("NearLod", 10, 0, 0, "Lod");
            lod = Make("FarLod", 100, 0, 0, "Lod");
            // 1001 trees at 10-unit spacing span x = 0 to 10000. With dist 100 and the player at
            // 0, only the first few (x below 100) stay active.
            for (int i = 0; i < row.Length; i++) row[i] = Make("Tree" + i, i * 10, 0, 0, "TREE");
            trees = Make("Trees").AddComponent<treeopt>();
            trees.player = player;
            trees.dist = 100;
            TreeOptimizator forest = Make("Forest").AddComponent<TreeOptimizator>();
            // Under the forest, the tree at z = 100 keeps its renderer and the one at z = 400 is
            // disabled after the waits.
            near = Make("NearTree", 0, 0, 100).AddComponent<Renderer>();
            far = Make("FarTree", 0, 0, 400).AddComponent<Renderer>();
            near.transform.parent = far.transform.parent = forest.transform;
            hidden = Make("Hidden", 150).AddComponent<Renderer>();
            hidden.gameObject.AddComponent<Hide>();
        });
        Do("wait 1");
        Assert.False(lod.activeSelf);
        GameObject[] left = row.Where(t => t != null && t.activeSelf).ToArray();
        Assert.InRange(left.Length, 1, 20);
        Assert.All(left, t => Assert.True(t.transform.position.x < 100));
        Assert.False(hidden.enabled);
        Do("wait 15");
        Assert.True(near.enabled && !far.enabled);
        // Moving the optimizer to x = 100 turns FarLod on and NearLod off; GameObject.Find returns
        // only active objects, so NearLod reads as null.
        optimizer.transform.position = new Vector3(100, 0, 0);
        Do("wait 2");
        Assert.True(lod.activeSelf);
        Assert.Null(GameObject.Find("NearLod"));
        // Every tree comes round again, the first ten too.
        player.transform.position = new Vector3(-200, 0, 0);
        Do("wait 40");
        // Switched-off trees are deactivated rather than destroyed, so more than eleven are still
        // non-null.
        Assert.True(row.Count(t => t != null) > 11);
        Assert.DoesNotContain(row, t => t != null && t.activeSelf);
        // Past 1000 trees the list is refreshed, and the trees switched off stay in it.
        player.transform.position = new Vector3(5000, 0, 0);
        Do("wait 40");
        // Trees within 100 of the player's new x = 5000 must all be active again.
        GameObject[] ahead = row.Where(t => t != null && Mathf.Abs(t.transform.position.x - 5000) < 100).ToArray();
        Assert.NotEmpty(ahead);
        Assert.All(ahead, t => Assert.True(t.activeSelf));
    }

    [Fact]
    public void EmitterTurnsItsParticlesOnAndOff()
    {
        ParticleSystem particles = null;
        Host.Build(() =>
        {
            particles = new GameObject("Smoke").AddComponent<ParticleSystem>();
            REmitter emitter = particles.gameObject.AddComponent<REmitter>();
            // Playing at the first wait, stopped by 56, playing again by 181.
            emitter.minSec = 1;
            emitter.maxSec = 2;
        });
        Do("wait 1");
        Assert.True(particles.isPlaying);
        Do("wait 55");
        Assert.False(particles.isPlaying);
        Do("wait 125");
        Assert.True(particles.isPlaying);
    }

    [Fact]
    public void SceneHelpersAnimateAndPlace()
    {
        GameObject squash = null, target = null, follower = null, button = null;
        Material material = new Material();
        Renderer parent = null, child = null;
        Animator animator = null;
        Host.Build(() =>
        {
            squash = Make("Squash");
            squash.AddComponent<Button>();
            target = Make("Target", 1, 2, 3);
            follower = Make("Follower");
            follower.AddComponent<SmoothFollowTarget>().target = target.transform;
            follower.GetComponent<SmoothFollowTarget>().height = 2;
            button = Make("Btn", 3);
            Make("Resizer").AddComponent<Resizer>().btn = new[] { button };
            Renderer queued = Make("Queued").AddComponent<Renderer>();
            queued.sharedMaterial = material;
            SetRenderQueue queue = queued.gameObject.AddComponent<SetRenderQueue>();
            queue.queues = new[] { 3100 };
            parent = Make("Parent").AddComponent<Renderer>();
            parent.sortingOrder = 4;
            child = Make("Child").AddComponent<Renderer>();
            child.transform.parent = parent.transform;
            child.gameObject.AddComponent<OrderAndLayer>().Order = 2;
            animator = Make("Animated").AddComponent<Animator>();
            animator.gameObject.AddComponent<TestAnim>().animator = animator;
        });
        // While the Squash button is held its scale drops below 1, and it returns to exactly one
        // 20 waits after release.
        UI.button = "Squash";
        Do("wait 3");
        Assert.True(squash.transform.localScale.x < 1);
        UI.button = null;
        Do("wait 20");
        Assert.Equal(Vector3.one, squash.transform.localScale);
        // The follower ends at the target plus height 2 on y: (1, 2 + 2, 3).
        Assert.Equal(new Vector3(1, 4, 3), follower.transform.position);
        // The button's x of 3 is scaled by the 16:9 over 4:3 ratio: 3 × 1.7778 / 1.3333 = 4.
        // Pressing U leaves it at 4.
        Assert.Equal(3 * (1280f / 720) / (4f / 3), button.transform.position.x, 3);
        Do("key U");
        Assert.Equal(3 * (1280f / 720) / (4f / 3), button.transform.position.x, 3);
        // SetRenderQueue writes 3100 onto the shared material, which is why the material instance
        // is checked directly.
        Assert.Equal(3100, material.renderQueue);
        Assert.Equal(2, child.sortingOrder);
        // The child first gets Order 2; SetAboveParent then puts it one above the parent's 4,
        // giving 5.
        child.GetComponent<OrderAndLayer>().SetAboveParent();
        Assert.Equal(5, child.sortingOrder);
        Assert.Equal(1, animator.GetInteger("switch"));
    }

    [Fact]
    public void LifetimeHelpersDropAndKeepObjects()
    {
        GameObject bullet = null, shot = null, kept = null;
        Host.Build(() =>
        {
            // Destroyer with life 0.5 is gone within 28 waits, while DeleteOnTime survives that
            // long and is gone by 53.
            Make("Destroyer").AddComponent<Destroyer>().life = 0.5f;
            Make("DeleteOnTime").AddComponent<DeleteOnTime>();
            GameObject crate = Host.Asset(Make("Crate"));
            // The spawner clones the crate asset on build, giving the first Crate(Clone).
            Make("Spawner").AddComponent<initiate>().prefab = crate;
            bullet = Make("Bullet", 0, 30);
            bullet.AddComponent<Bullet>().prefab = crate;
            shot = Make("Shot", 50, 30);
            Box(shot);
            shot.AddComponent<Rigidbody>();
            shot.AddComponent<Bullet>();
            // The shot and the enemy share one position, so the shot is removed by the hit within
            // two waits.
            Box(Make("Enemy", 50, 30, 0, "EnemyShip"));
            kept = Make("Keeper");
            kept.AddComponent<ON>();
        });
        Assert.NotNull(GameObject.Find("Crate(Clone)"));
        Do("wait 2");
        Assert.True(shot == null);
        // Moving the bullet down from y = 30 to 20 destroys it and leaves a second crate at (0,
        // 25, 0).
        bullet.transform.position = new Vector3(0, 20, 0);
        Do("wait 1");
        Assert.True(bullet == null);
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Crate(Clone)"));
        Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "Crate(Clone)" && t.position == new Vector3(0, 25, 0));
        Do("wait 25");
        Assert.Null(GameObject.Find("Destroyer"));
        Assert.NotNull(GameObject.Find("DeleteOnTime"));
        Do("wait 25");
        Assert.Null(GameObject.Find("DeleteOnTime"));
        // The keeper object must survive a level load, and the screen must be set never to sleep.
        Application.LoadLevel("Elsewhere");
        Do("wait 1");
        Assert.True(kept != null);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void ShopPanelUpgradesFromScore()
    {
        // With 150 score, one purchase costs 100, leaving 50 and setting TrainEngine to 10. A
        // second purchase with 50 changes nothing.
        PlayerPrefs.SetInt("Score", 150);
        ShopPanel panel = null;
        Host.Build(() =>
        {
            new GameObject("TextScore").AddComponent<Text>();
            panel = new GameObject("Engine").AddComponent<ShopPanel>();
            panel.type = 1;
            panel.indicator = new GameObject("Indicator").AddComponent<Image>();
            panel.btnBuy = new GameObject("Buy");
            panel.btnBuy.AddComponent<Image>();
        });
        Assert.Equal("$150", Get<Text>("TextScore").text);
        panel.Buy();
        Assert.Equal(50, PlayerPrefs.GetInt("Score"));
        Assert.Equal(10, PlayerPrefs.GetInt("TrainEngine"));
        Assert.Equal("$50", Get<Text>("TextScore").text);
        panel.Buy();
        Assert.Equal(10, PlayerPrefs.GetInt("TrainEngine"));
        // One wait later the indicator is expected at x scale 0.1 and the buy button image at
        // alpha 0.333.
        Do("wait 1");
        Assert.Equal(0.1f, panel.indicator.transform.localScale.x, 3);
        Assert.Equal(0.333f, panel.btnBuy.GetComponent<Image>().color.a, 3);
    }
}
