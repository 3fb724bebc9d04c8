/*
 * Drives the Game scene through its on-screen controls and checks the train, stations, signals,
 * penalties, score and menus that result. Each test seeds PlayerPrefs and loads a scene, mostly
 * through the Game helper, then issues tap, hold and wait commands and reads component fields
 * back. DriveUntil and StopAtStation share the routine of pushing the lever and running until a
 * condition holds. Trigger makes the named objects that tests place ahead of the engine along z.
 * Several tests set or read static state directly, such as Control.score, Control.Stantion and the
 * Global flags.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    static Control Game(int line = 0, int score = 0)
    {
        PlayerPrefs.SetInt("Line", line);
        PlayerPrefs.SetInt("Score", score);
        Host.Load("Game");
        Do("wait 1");
        return Control.control;
    }

    static trainCar Engine => GameObject.Find("PLAYER").GetComponent<trainCar>();

    /// <summary>Sets the lever a quarter up (17 km/h) and runs until the condition holds.</summary>
    static void DriveUntil(Func<bool> condition)
    {
        Do("hold acceleration_btn 1 -1");
        // At most 400 rounds of 'wait 5' are tried, so a condition that never holds ends in the
        // failed assertion below rather than an endless loop.
        for (int i = 0; i < 400 && !condition(); i++) Do("wait 5");
        Assert.True(condition());
    }

    static void StopAtStation()
    {
        // Runs until Control.Stantion turns true, then holds the stop button for 900, which the
        // door tests rely on to be standing at the platform.
        DriveUntil(() => Control.Stantion);
        Do("hold stop_btn 900");
    }

    static GameObject Trigger(string name, float z, string tag = "Untagged")
    {
        // Gives the object a box sized 10 by 4 by 1; the tests pass z values ahead of the engine's
        // start so that DriveUntil carries the engine to it.
        GameObject g = Make(name, 0, 0, z, tag);
        Box(g, true).size = new Vector3(10, 4, 1);
        return g;
    }

    [Theory]
    [InlineData(0, "WayPoint")]
    [InlineData(2, "Waypoint")]
    public void SetUpShowsTheChosenLineAndTrainAtItsStart(int line, string waypoint)
    {
        PlayerPrefs.SetInt("Train", 2);
        Global.TrainSelect = 2;
        Game(line);
        Assert.NotNull(GameObject.Find("Line" + line + "(Clone)"));
        // Exactly one of the Line0, Line1 and Line2 clones may exist, and it must be the chosen
        // one.
        Assert.Single(Enumerable.Range(0, 3), l => GameObject.Find("Line" + l + "(Clone)") != null);
        Assert.Equal(300, Train.Instance.path.Length);
        Assert.Equal(GameObject.Find(waypoint + "1").transform.position, GameObject.Find("Train").transform.position);
        Assert.Equal(GameObject.Find(waypoint + "16").transform.position, Engine.transform.position);
        Assert.Equal(new[] { "Model2" }, Engine.trains.Where(m => m.activeSelf).Select(m => m.name));
        Assert.Equal(new[] { "Model2" }, GameObject.Find("car1").GetComponent<trainCar>().trains.Where(m => m.activeSelf).Select(m => m.name));
        Assert.NotNull(GameObject.Find("Selected2"));
        Assert.Null(GameObject.Find("Selected0"));
        // car1 is expected near z = 60, compared to one decimal place.
        Assert.Equal(60, GameObject.Find("car1").transform.position.z, 1);
    }

    [Fact]
    public void BotsStartAtARandomPointInTheSecondHalf()
    {
        Game();
        trainCar bot = null, follower = null;
        Host.Build(() =>
        {
            follower = new GameObject("follower").AddComponent<trainCar>();
            bot = new GameObject("bot").AddComponent<trainCar>();
            // Both cars are bots that share Train.Instance and target the bot, each points
            // bonustranform at the other, and only the bot is the engine.
            bot.bot = follower.bot = true;
            bot.engine = true;
            bot.target = follower.target = bot.gameObject;
            bot.trainScr = follower.trainScr = Train.Instance;
            bot.TrainObj = new GameObject("botModel");
            follower.TrainObj = new GameObject("followerModel");
            bot.bonustranform = follower.gameObject;
            follower.bonustranform = bot.gameObject;
        });
        Do("wait 1");
        // On the 300-point path, follower.i + 2 must fall between 150 and 224, and the bot stands
        // exactly on that path point, two past the follower's index.
        Assert.InRange(follower.i + 2, 150, 224);
        Assert.Equal(Train.Instance.path[follower.i + 2].position, bot.transform.position);
    }

    [Fact]
    public void LeverRunsTheTrainAndTheStopButtonBrakes()
    {
        Control control = Game();
        Do("hold acceleration_btn 1 2");
        // Holding the lever with arguments 1 and 2 leaves control.acceleration at 1.5.
        Assert.Equal(1.5f, control.acceleration, 3);
        Do("wait 400");
        // By 'wait 400' the engine is past z = 90 and above 20 km/h, the end car's model sits
        // exactly on the end object, and the engine sound is playing.
        Assert.True(Engine.transform.position.z > 90);
        Assert.Equal(GameObject.Find("end").transform.position, GameObject.Find("end").GetComponent<trainCar>().trains[0].transform.position);
        Assert.True(Train.Instance.speed > 20);
        Assert.True(Engine.audiost.isPlaying);
        // The speed text has no space before the unit, for example 23km/h.
        Assert.Equal(Train.Instance.speed + "km/h", Get<TextMesh>("Pointer").text);
        Assert.True(control.cam.fieldOfView > 60);
        // accelerationT is captured here so that the braking step below can be measured against
        // it.
        float eased = control.accelerationT;
        Do("hold stop_btn 50");
        Assert.Equal(-2.5f, control.acceleration);
        // Over the 50 held steps accelerationT falls by 2 × accelerationD each time, so with
        // accelerationD = 0.01 it drops by 1.0; the check is to one decimal.
        Assert.Equal(eased - 50 * 2 * control.accelerationD, control.accelerationT, 1);
        // A hold of 1500 brings the speed to 0 with the brake sound playing, and the engine's z
        // then stays fixed through a further 'wait 50'.
        Do("hold stop_btn 1500");
        Assert.Equal(0, Train.Instance.speed);
        Assert.True(Engine.audiobrakes.isPlaying);
        float z = Engine.transform.position.z;
        Do("wait 50");
        Assert.Equal(z, Engine.transform.position.z);
    }

    [Fact]
    public void StoppingAndOpeningTheDoorsBoardsPassengers()
    {
        Control control = Game(score: 100);
        StopAtStation();
        // Once the train stands at a station, the open-door button's renderer is visible.
        Assert.True(control.openDoor.GetComponent<Renderer>().enabled);
        Do("tap open_door");
        Assert.True(control.doorb);
        // Every traindoor entry must be in the opendoor state, and two AI passengers exist.
        Assert.All(control.traindoor, door => Assert.Equal("opendoor", door.state));
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<AI>().Length);
        Do("wait 300");
        // By 'wait 300' boarding has raised the score from 100 to 160, and every AI is gone.
        Assert.Equal(160, Control.score);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<AI>());
        Do("tap open_door");
        Assert.False(control.doorb);
        Assert.All(control.traindoor, door => Assert.Equal("closedoor", door.state));
        // After the doors close and the train drives out, Butt_door is false, the GbnhZshow timer
        // t is back at loadtime, the score does not change again and time runs at scale 1.
        DriveUntil(() => !Control.Stantion);
        Do("wait 1");
        Assert.False(Control.Butt_door);
        Assert.Equal(control.GbnhZshow.loadtime, control.GbnhZshow.t, 1);
        Assert.Equal(160, Control.score);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LeavingAStationClosesTheDoors()
    {
        Control control = Game(score: 5000);
        StopAtStation();
        Do("tap open_door");
        // The doors are left open here; leaving the station must close every door and switch the
        // button to sprite_close.
        DriveUntil(() => !Control.Stantion);
        Do("wait 1");
        Assert.False(control.doorb);
        Assert.All(control.traindoor, door => Assert.Equal("closedoor", door.state));
        Assert.Equal(control.sprite_close, control.openDoor.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void OpeningTheDoorsWhileMovingCostsOnce()
    {
        Control control = Game(score: 5000);
        DriveUntil(() => Control.Stantion);
        // Tapping open_door on entering the station without stopping costs 500, from 5000 to 4500,
        // and the score is still 4500 after 'wait 20'.
        Do("tap open_door");
        Do("wait 20");
        Assert.Equal(4500, Control.score);
        Assert.Equal("open door penalty", control.scoreTextpenalty.text);
    }

    [Fact]
    public void PassingAStationWithoutStoppingCostsAndFails()
    {
        Control control = Game(score: 5000);
        DriveUntil(() => Control.Stantion);
        // Running straight through without the stop button takes 1000 off (5000 to 4000), shows
        // stationFailed, stops time and puts the fader in Pausa.
        DriveUntil(() => !Control.Stantion);
        Do("wait 1");
        Assert.Equal(4000, Control.score);
        Assert.True(Get<ControlAddon>("ControlAddon").stationFailed.enabled);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(ScreenFader.FadeState.Pausa, control.screenFader.fadeState);
        // Even with time stopped, Menu3 is loaded by 'wait 65' and the time scale is back to 1.
        Do("wait 65");
        Assert.Equal("Menu3", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EngineFailsAfterTenSecondsOverItsSpeed()
    {
        Control control = Game(score: 10000);
        // Acceleration, its eased value and the engine's speedLerpN are all forced to 25;
        // engineFailed is still off after 'wait 495' and on 10 later, when the game is also
        // paused.
        control.acceleration = control.accelerationT = Engine.speedLerpN = 25;
        Do("wait 495");
        Assert.False(Get<ControlAddon>("ControlAddon").engineFailed.enabled);
        Do("wait 10");
        Assert.True(Get<ControlAddon>("ControlAddon").engineFailed.enabled);
        Assert.True(control.Pause);
    }

    [Fact]
    public void SignalTurnsGreenBlinksAndTurnsRed()
    {
        Game();
        SemaforManager semafor = Get<SemaforManager>("SemaforManager");
        // targTime1 is drawn from 500 to 799, and each wait is measured against the running timer,
        // so waiting targTime1 − timer + 1 lands one step after the switch to green.
        Assert.InRange(semafor.targTime1, 500, 799);
        Do("wait " + (semafor.targTime1 - semafor.timer + 1));
        Assert.Equal(semafor.green, semafor.mat.mainTexture);
        // Stopping 190 short of targTime2 lands in the gray blink; for example targTime2 = 1200
        // with timer = 700 gives 'wait 310'. 191 more passes targTime2, giving red with isGreen
        // false.
        Do("wait " + (semafor.targTime2 - 190 - semafor.timer));
        Assert.Equal(semafor.gray, semafor.mat.mainTexture);
        Do("wait 191");
        Assert.Equal(semafor.red, semafor.mat.mainTexture);
        Assert.False(semafor.isGreen);
    }

    [Fact]
    public void RedSignalCostsOnlyWhileRed()
    {
        Control control = Game(score: 1000);
        SemaforManager semafor = Get<SemaforManager>("SemaforManager");
        // A timer at half of int.MinValue stays far below targTime1 for the whole drive, so
        // isGreen changes only where the test sets it.
        semafor.timer = int.MinValue / 2;
        // Passing the SemaforPref trigger at z = 90 while green costs nothing; once isGreen is
        // cleared, driving on to z > 112 takes 100 off (1000 to 900), and the penalty text keeps
        // its double space.
        Host.Build(() => Trigger("SemaforPref", 90));
        DriveUntil(() => Engine.transform.position.z > 95);
        Assert.Equal(1000, Control.score);
        semafor.isGreen = false;
        DriveUntil(() => Engine.transform.position.z > 112);
        Assert.Equal(900, Control.score);
        Assert.Equal("semafor  penalty", control.scoreTextpenalty.text);
    }

    [Fact]
    public void SpeedLimitCountsDownThenAppliesAndLiftsOnTheNextEntry()
    {
        Control control = Game(score: 1000);
        cupofspeed cup = Get<cupofspeed>("SpeedLimit");
        SpriteRenderer sign = Get<SpriteRenderer>("engine");
        // Entering the SpeedLimit object sets cup.go and puts its limitimage on the engine sign,
        // but speedmax stays 300 until 'wait 160' has passed, when it becomes 40.
        DriveUntil(() => cup.go);
        Assert.True(sign.enabled);
        Assert.Equal(cup.limitimage, sign.sprite);
        Assert.Equal(300, Train.Instance.speedmax);
        Do("wait 160");
        Assert.Equal(40, Train.Instance.speedmax);
        // Moving the cup 15 ahead of the engine makes the engine enter it again, which lifts the
        // limit back to 300 and hides the sign.
        cup.transform.position = Engine.transform.position + new Vector3(0, 0, 15);
        DriveUntil(() => !cup.go);
        Assert.Equal(300, Train.Instance.speedmax);
        Assert.False(sign.enabled);
        // With speedmax forced down to 10 the moving train is over the limit; within 400 single
        // waits a 100 penalty takes 1000 to 900.
        Train.Instance.speedmax = 10;
        for (int i = 0; i < 400 && Control.score == 1000; i++) Do("wait 1");
        Assert.Equal(900, Control.score);
        Assert.Equal("speed limit penalty", control.scoreTextpenalty.text);
    }

    [Fact]
    public void ScoreShowsFadesAndTheThirdDropBelowZeroAsksToRevive()
    {
        Control control = Game();
        // AddScore stores the total in the Score pref, shows it and shows the signed change +50,
        // which has faded to alpha 0 or below by 'wait 160'.
        Control.AddScore(50);
        Assert.Equal(50, PlayerPrefs.GetInt("Score"));
        Assert.Equal("50", control.scoreText.text);
        Assert.Equal("+50", control.scoreTextadd.text);
        Do("wait 160");
        Assert.True(control.scoreTextadd.color.a <= 0);
        // 50 − 80 would give −30, but the score reads 0, and a further −10 leaves it at 0; these
        // are the first two drops below zero, and Revive stays hidden.
        Control.AddScore(-80);
        Control.AddScore(-10);
        Assert.Equal(0, Control.score);
        Assert.Equal("-10", control.scoreTextadd.text);
        Assert.False(control.Revive.activeSelf);
        // The third drop shows Revive and stops time; tapping it hides Revive, sets the time scale
        // back to 1 and starts the fader Out.
        Control.AddScore(-10);
        Assert.True(control.Revive.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Do("tap Revive");
        Assert.False(control.Revive.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(ScreenFader.FadeState.Out, control.screenFader.fadeState);
    }

    [Fact]
    public void PauseResumeAndQuitThroughTheFader()
    {
        Control control = Game();
        // Pausing sets Pause, stops time, shows the resume renderer and puts the fader in Pausa;
        // resuming reverses all of this and leaves quit hidden.
        Do("tap pause_btn");
        Assert.True(control.Pause);
        Assert.Equal(0, Time.timeScale);
        Assert.True(control.resume.GetComponent<Renderer>().enabled);
        Assert.Equal(ScreenFader.FadeState.Pausa, control.screenFader.fadeState);
        Do("tap resume_btn");
        Assert.False(control.Pause);
        Assert.Equal(1, Time.timeScale);
        Assert.False(control.quit.GetComponent<Renderer>().enabled);
        Do("tap pause_btn");
        // Quitting from pause starts the fader In, and the Menu scene is loaded by 'wait 30'.
        Do("tap quit_btn");
        Assert.Equal(ScreenFader.FadeState.In, control.screenFader.fadeState);
        Do("wait 30");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ReplayReloadsTheGame()
    {
        Control control = Game();
        Do("tap pause_btn");
        Do("tap replay_btn");
        Do("wait 1");
        Assert.Equal("Game", Application.loadedLevelName);
        // Unity's overloaded == reports a destroyed Control as null, which Assert.Null would not,
        // so the reload is checked this way.
        Assert.True(control == null);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CameraButtonSwapsViewsAndTootSounds()
    {
        Control control = Game();
        // From the starting view, the first tap gives camN 0 with the cabin hidden and the camera
        // at local (0, 4.14, 8.48); the second tap gives camN 1 and shows the cabin.
        Do("tap camera_btn");
        Assert.Equal(0, control.camN);
        Assert.False(control.Cabin.activeSelf);
        Assert.Equal(new Vector3(0, 4.14f, 8.48f), control.cam.transform.localPosition);
        Do("tap camera_btn");
        Assert.Equal(1, control.camN);
        Assert.True(control.Cabin.activeSelf);
        Do("tap toot_btn");
        Assert.Equal(control.Toot, control.snd1.played.Last());
    }

    [Fact]
    public void StationCamerasFollowTheDirection()
    {
        Control control = Game();
        // A MapInvertBack trigger at z = 90 on the way to the station turns Control.forward off;
        // every station camera then carries the camstback tag, and a camera tap moves the main
        // camera to camST[camN].
        Host.Build(() => Trigger("MapInvertBack", 90));
        StopAtStation();
        Assert.False(Control.forward);
        Assert.All(control.camST, cam => Assert.Equal("camstback", cam.tag));
        Do("tap camera_btn");
        Assert.Equal(control.camST[control.camN].transform.position, control.cam.transform.position);
    }

    [Fact]
    public void MapPlacesStationsNearTheTrainAndHidesThemAtAStation()
    {
        Game();
        MapStation map = Get<MapStation>("MapStation");
        // Thirteen stations are listed, and their names end in a newline.
        Assert.Equal(13, map.stations.Length);
        Assert.Equal("Prospekt Mira\n", map.stations[2].t.GetComponent<TextMesh>().text);
        Do("wait 1");
        // The first station's y is (95 − Engine.i)/200, for example 0.4 when i = 15, checked to
        // three decimals, while the second station is at x = 50.
        Assert.Equal((95 - Engine.i) / 200f, map.stations[0].t.localPosition.y, 3);
        Assert.Equal(50, map.stations[1].t.localPosition.x);
        // Setting Control.Stantion by hand moves every station to x = 50 and hides lineSpr.
        Control.Stantion = true;
        Do("wait 1");
        Assert.All(map.stations, s => Assert.Equal(50, s.t.localPosition.x));
        Assert.False(map.lineSpr.enabled);
        IconStation icon = map.stations[0].t.GetComponent<IconStation>();
        // SetName turns the backslash into a newline and adds another at the end, so Park\Kultury
        // becomes Park\nKultury\n.
        icon.SetName("Park\\Kultury");
        Assert.Equal("Park\nKultury\n", icon.text.text);
    }

    [Fact]
    public void TurnoutsSetTheSideByTheDirection()
    {
        Game();
        // Global.right starts true. The BOOLL trigger at z = 95 clears it, and the RightorLeft
        // switch at z = 110 sets it once an object named Right exists. With Global.reverse on, the
        // BOOLR trigger at z = 120 leaves it false by the time the engine is past 113.
        Global.right = true;
        Host.Build(() =>
        {
            Trigger("BOOLL", 95);
            Trigger("Switch", 110).AddComponent<RightorLeft>();
        });
        DriveUntil(() => Engine.transform.position.z > 90);
        Assert.False(Global.right);
        Host.Build(() => new GameObject("Right"));
        DriveUntil(() => Engine.transform.position.z > 103);
        Assert.True(Global.right);
        Global.reverse = true;
        Host.Build(() => Trigger("BOOLR", 120));
        DriveUntil(() => Engine.transform.position.z > 113);
        Assert.False(Global.right);
    }

    [Fact]
    public void ReverseRunsTurnTheTrainAndPickPoints()
    {
        // Global.reverse is set before Game1 loads; Reversornot then turns Train to a yaw of 180,
        // and Reversgame5 keeps back active and forward inactive in its pointZ pair.
        Global.reverse = true;
        Host.Load("Game1");
        GameObject train = null, forward = null, back = null;
        Host.Build(() =>
        {
            train = new GameObject("Train");
            new GameObject("Reversornot").AddComponent<Reversornot>().Train = train;
            back = new GameObject("back");
            forward = new GameObject("forward");
            new GameObject("points").AddComponent<Reversgame5>().pointZ = new[] { back, forward };
        });
        Do("wait 1");
        Assert.Equal(180, train.transform.eulerAngles.y, 3);
        Assert.True(back.activeSelf);
        Assert.False(forward.activeSelf);
    }

    [Fact]
    public void StationsShowAndHideAndRespawn()
    {
        Game();
        GameObject platform = null, stations = null, prefab = null;
        Updater updater = null;
        Host.Build(() =>
        {
            platform = new GameObject("Platform");
            platform.SetActive(false);
            // The activator at z = 88 turns the inactive Platform on, and the deactivator at z =
            // 96 turns it off again, which is checked once the end car is past z = 100.
            Trigger("Activator", 88).AddComponent<StationActivator>().CurrentStation = new[] { platform };
            Trigger("Deactivator", 96).AddComponent<StationDeactivator>().CurrentStation = new[] { platform };
            // The scene's Stations object and the prefab share a name and tag. Afterwards the
            // scene object must be destroyed, a single Stations(Clone) must exist, Updater must
            // list one station and respawn.update must be false.
            stations = new GameObject("Stations") { tag = "Stations" };
            prefab = new GameObject("Stations") { tag = "Stations" };
            new GameObject("Station") { tag = "Station" }.transform.parent = prefab.transform;
            Host.Asset(prefab);
            Trigger("Respawn", 88).AddComponent<respawn>().prefab = prefab;
            updater = new GameObject("Updater").AddComponent<Updater>();
        });
        DriveUntil(() => platform.activeSelf);
        Do("wait 20");
        // A destroyed object compares equal to null only through Unity's ==.
        Assert.True(stations == null);
        Assert.NotNull(GameObject.Find("Stations(Clone)"));
        Assert.Single(updater.station);
        Assert.False(respawn.update);
        DriveUntil(() => GameObject.Find("end").transform.position.z > 100);
        Assert.False(platform.activeSelf);
    }

    [Fact]
    public void PassengersHideUntilTheirTriggerShowsThem()
    {
        Game();
        PeopleSpawn spawn = null;
        Host.Build(() =>
        {
            // The person is made a child of spawn; it must be hidden right after building, shown
            // once the engine reaches ShowPeople, and hidden again by Off.
            spawn = new GameObject("People").AddComponent<PeopleSpawn>();
            GameObject person = new GameObject("person");
            person.AddComponent<NavMeshAgent>().enabled = false;
            person.AddComponent<Animator>();
            person.AddComponent<AI>();
            person.transform.parent = spawn.transform;
            Trigger("ShowPeople", 88).AddComponent<TriggerPeople>().pS = spawn;
        });
        GameObject passenger = spawn.peopleScr[0].gameObject;
        Assert.False(passenger.activeSelf);
        DriveUntil(() => passenger.activeSelf);
        spawn.Off();
        Assert.False(passenger.activeSelf);
    }

    [Fact]
    public void PassengerAtItsExitScoresAndIsRemadeFarFromTheTrain()
    {
        Game();
        GameObject exit = null;
        Host.Build(() =>
        {
            // Respavn and man are registered as resources, and the walker is a copy of man at z =
            // 140 whose exit is the ExitA trigger at z = 150.
            Host.Resource("Respavn", new GameObject("Respavn"));
            ((GameObject)Resources.Load("Respavn")).AddComponent<Respavn>();
            GameObject man = new GameObject("man");
            man.AddComponent<BoxCollider>();
            man.AddComponent<NavMeshAgent>().enabled = false;
            man.AddComponent<Animator>();
            man.AddComponent<AI>();
            man.AddComponent<CharHit>();
            Host.Resource("man", man);
            exit = Trigger("ExitA", 150);
            GameObject walker = (GameObject)UnityEngine.Object.Instantiate(man, new Vector3(0, 0, 140), Quaternion.identity);
            walker.name = "man";
            walker.GetComponent<AI>().exitObj = exit;
        });
        int score = Control.score;
        Do("wait 1");
        // Putting the man on its exit adds 10 to the score, removes the man and leaves a Respavn
        // clone at the exit's position.
        GameObject.Find("man").transform.position = new Vector3(0, 0, 150);
        Do("wait 2");
        Assert.Equal(score + 10, Control.score);
        GameObject respawner = GameObject.Find("Respavn(Clone)");
        Assert.Equal(new Vector3(0, 0, 150), respawner.transform.position);
        Assert.Null(GameObject.Find("man"));
        // Moving the respawner out to z = 400 destroys it and brings back a man at the walker's
        // first place, z = 140, with the same exitObj.
        respawner.transform.position = new Vector3(0, 0, 400);
        Do("wait 2");
        Assert.True(respawner == null);
        GameObject remade = GameObject.Find("man");
        Assert.Equal(new Vector3(0, 0, 140), remade.transform.position);
        Assert.Equal(exit, remade.GetComponent<AI>().exitObj);
    }
}
