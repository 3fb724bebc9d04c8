/*
 * Drives the Loading, MainMenu, Level and Game scenes through taps, key presses and direct calls
 * on tgGame, TrainSelect and the Heyzap ad components, then checks the PlayerPrefs and on-screen
 * state that follow. Menu loads MainMenu, lets 'wait 1' run and returns its tgGame, so most tests
 * start from a fresh menu with whatever prefs they wrote first. Prefs carry state between scenes
 * and across a test's two menu visits: Score, Line, Train, the level and star keys, store slots
 * and upgrade values. Some tests build objects themselves and fill fields that the scene would
 * otherwise supply.
 */
using System.IO;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using UiButton = UnityEngine.UI.Button;

public class MenuTests : GameTest
{
    static tgGame Menu()
    {
        Host.Load("MainMenu");
        Do("wait 1");
        return Get<tgGame>("tgGame");
    }

    static GameObject Find(string name) => GameObject.Find(name);

    [Fact]
    public void LoadingReachesTheMenuOnceItsTimeHasPassed()
    {
        // The time scale is zeroed, yet Loading still gives way to MainMenu between 'wait 45' and
        // 'wait 55'.
        Time.timeScale = 0;
        Host.Load("Loading");
        Do("wait 45");
        Assert.Equal("Loading", Application.loadedLevelName);
        Do("wait 10");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void FirstRunCreatesTheProgressPrefs()
    {
        Menu();
        // A default of −9 tells a stored 0 from a missing key. A first run writes sound 1, scores
        // 0, levelCurrent 0, levelOpened 1 and levelStars1 0, sets levelStars2 to 6 to −1 and
        // levelMax to 6, and leaves the Bakerloo button not interactable.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("scores", -9));
        Assert.Equal(0, PlayerPrefs.GetInt("levelCurrent", -9));
        Assert.Equal(1, PlayerPrefs.GetInt("levelOpened"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelStars1", -9));
        Assert.All(Enumerable.Range(2, 5), i => Assert.Equal(-1, PlayerPrefs.GetInt("levelStars" + i)));
        Assert.Equal(6, PlayerPrefs.GetInt("levelMax"));
        Assert.False(Get<tgGame>("tgGame").BakerlooLineButton.GetComponent<UiButton>().interactable);
    }

    [Fact]
    public void EarlierProgressOpensLevelsLinesAndKeepsSoundOff()
    {
        // Two stars on level 1 open level 2, whose −1 becomes 0, while level 3 stays −1. Bakerloo
        // 1 unlocks that line with no lock or buy button, Jubelee stays unclickable, and sound 0
        // mutes the listener and shows spSoundOff.
        PlayerPrefs.SetInt("levelStars1", 2);
        PlayerPrefs.SetInt("levelStars2", -1);
        PlayerPrefs.SetInt("Bakerloo", 1);
        PlayerPrefs.SetInt("sound", 0);
        tgGame game = Menu();
        Assert.Equal(0, PlayerPrefs.GetInt("levelStars2"));
        Assert.Equal(-1, PlayerPrefs.GetInt("levelStars3"));
        Do("tap Start");
        Do("tap Play");
        Assert.False(Find("BakerlooLine").transform.Find("Locked").gameObject.activeSelf);
        Assert.False(Find("BakerlooLine").transform.Find("ButtonBuy").gameObject.activeSelf);
        Assert.True(Find("BakerlooLine").GetComponent<UiButton>().interactable);
        Assert.False(Find("JubeleeLine").GetComponent<UiButton>().interactable);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(game.spSoundOff, game.imgSoundBtn.sprite);
    }

    [Fact]
    public void SoundButtonAndSliderFollowEachOther()
    {
        tgGame game = Menu();
        // The button turns sound off in the pref, the listener and the sprite. Moving the slider
        // to 0.5 turns it back on at that volume by 'wait 2', and moving it to 0 turns the pref
        // off again.
        game.btnSoundOnOff();
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(game.spSoundOff, game.imgSoundBtn.sprite);
        game.sliderSound.value = 0.5f;
        Do("wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(game.spSoundOn, game.imgSoundBtn.sprite);
        Assert.Equal(0.5f, AudioListener.volume);
        game.sliderSound.value = 0;
        Do("wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        // btnSoundSet(1) sets the volume straight to 1.
        game.btnSoundSet(1);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MenuFlowGoesFromShopToLineChoiceToTheGame()
    {
        tgGame game = Menu();
        // Not every back button returns to the main menu. After Options and Levels, LevelsBack
        // leaves the location popup open; LocationBack then goes to the shop, and ShopBack goes to
        // the main menu.
        Do("tap OptionsOpen");
        Assert.False(game.popupMainMenu.activeSelf);
        Do("tap OptionsBack");
        Do("tap Levels");
        Do("tap LevelsBack");
        Assert.False(game.popupLevels.activeSelf);
        Assert.False(game.popupMainMenu.activeSelf);
        Assert.True(game.popupLocation.activeSelf);
        Do("tap LocationBack");
        Do("tap ShopBack");
        Do("tap Start");
        Assert.True(game.popupShop.activeSelf);
        Assert.False(game.popupMainMenu.activeSelf);
        Do("tap ShopBack");
        Assert.False(game.popupShop.activeSelf);
        Assert.True(game.popupMainMenu.activeSelf);
        Do("tap Start");
        Do("tap Play");
        Assert.True(game.popupLocation.activeSelf);
        Do("tap LocationBack");
        Assert.True(game.popupShop.activeSelf);
        Assert.False(game.popupLocation.activeSelf);
        Do("tap Play");
        Do("tap CircleLine");
        game.SetLocation(2);
        Do("tap LocationNext");
        Assert.Equal(2, PlayerPrefs.GetInt("Line"));
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void StartWithOneLevelLoadsTheGameAtLevelOne()
    {
        Menu();
        // With levelMax cut to 1 after the menu is up, Start skips the shop and loads level 1
        // directly.
        PlayerPrefs.SetInt("levelMax", 1);
        Do("tap Start");
        Assert.Equal(1, PlayerPrefs.GetInt("levelCurrent"));
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void BuyingALineNeedsItsPrice()
    {
        // From 6000, buying Bakerloo leaves 1000 shown and stored, so it costs 5000. Buying
        // Jubelee then fails at 1000: its pref stays 0, the score is unchanged and its lock still
        // shows.
        PlayerPrefs.SetInt("Score", 6000);
        Menu();
        Do("tap Start");
        Do("tap Play");
        Do("tap BakerlooLine/ButtonBuy");
        Assert.Equal(1, PlayerPrefs.GetInt("Bakerloo"));
        Assert.Equal("1000", Get<TrainSelect>("TrainSelect").Score.text);
        Assert.True(Find("BakerlooLine").GetComponent<UiButton>().interactable);
        Do("tap JubeleeLine/ButtonBuy");
        Assert.Equal(0, PlayerPrefs.GetInt("Jubelee"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
        Assert.True(Find("JubeleeLine").transform.Find("Locked").gameObject.activeSelf);
    }

    [Fact]
    public void LockedLevelButtonsDoNotLoad()
    {
        tgGame game = Menu();
        Do("tap Levels");
        // Only level 1 is open, so button 2 has empty text and the locked sprite. Tapping Level2
        // keeps MainMenu, while Level1 sets levelCurrent 1 and loads Game.
        Assert.Equal("1", game.levelBtns[0].text.text);
        Assert.Equal(string.Empty, game.levelBtns[1].text.text);
        Assert.Equal(game.levelBtns[1].imgBtnLocked, game.levelBtns[1].GetComponent<Image>().sprite);
        Do("tap Level2");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Do("tap Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("levelCurrent"));
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void WinGivesStarsOpensTheNextLevelAndAddsPointsOnce()
    {
        tgGame game = Menu();
        PlayerPrefs.SetInt("levelCurrent", 1);
        // 250 points give two stars (two on, one off), open level 2 and bring scores to 250; a
        // second win with 300 gives three stars and brings scores to 550.
        game.scoresOnCurrentLevel = 250;
        game.Win();
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.popupWin.activeSelf);
        Assert.Equal(new[] { true, true, false }, game.starsOn.Select(s => s.activeSelf));
        Assert.Equal(new[] { false, false, true }, game.starsOff.Select(s => s.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("levelStars1"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelOpened"));
        Assert.Equal(250, PlayerPrefs.GetInt("scores"));
        game.scoresOnCurrentLevel = 300;
        game.Win();
        Assert.Equal(3, PlayerPrefs.GetInt("levelStars1"));
        Assert.Equal(550, PlayerPrefs.GetInt("scores"));
        game.scoresOnCurrentLevel = 40;
        // WinWithStars limits stars to 1 to 3: 7 stores 3 and −2 stores 1, replacing the earlier
        // 3. The first of these calls adds the 40 points, making 590.
        game.WinWithStars(7);
        Assert.Equal(3, PlayerPrefs.GetInt("levelStars1"));
        Assert.Equal(590, PlayerPrefs.GetInt("scores"));
        game.WinWithStars(-2);
        Assert.Equal(1, PlayerPrefs.GetInt("levelStars1"));
        // NextLevel moves levelCurrent from 1 to 2 and loads Game.
        Do("tap NextLevel");
        Assert.Equal(2, PlayerPrefs.GetInt("levelCurrent"));
        Assert.Equal("Game", Application.loadedLevelName);
    }

    [Fact]
    public void DebugKeysWinAndLoseOutsideTheMenu()
    {
        tgGame game = null;
        Host.Load("Level");
        Host.Build(() =>
        {
            game = new GameObject("tgGame").AddComponent<tgGame>();
            // The tgGame is built by hand in the Level scene, with the popups, stars and main-menu
            // scene name it uses and with isDebugMode on.
            game.strSceneMainMenu = "MainMenu";
            game.isDebugMode = true;
            game.popupWin = new GameObject("Win");
            game.popupLose = new GameObject("Lose");
            game.popupPause = new GameObject("Pause");
            game.popupLose.SetActive(false);
            game.starsOn = new[] { new GameObject(), new GameObject(), new GameObject() };
            game.starsOff = new[] { new GameObject(), new GameObject(), new GameObject() };
        });
        Do("wait 1");
        PlayerPrefs.SetInt("levelCurrent", 4);
        // Alpha2 wins the current level 4 with two stars and stops time; after the time scale is
        // restored, Alpha0 shows the lose popup.
        Do("key Alpha2");
        Assert.Equal(2, PlayerPrefs.GetInt("levelStars4"));
        Assert.Equal(0, Time.timeScale);
        Time.timeScale = 1;
        Do("key Alpha0");
        Assert.True(game.popupLose.activeSelf);
        // btnPauseOnOff(true) shows the pause popup, and false sets the time scale back to 1;
        // btnMainMenu then loads the scene named in strSceneMainMenu by 'wait 1'.
        game.btnPauseOnOff(true);
        Assert.True(game.popupPause.activeSelf);
        game.btnPauseOnOff(false);
        Assert.Equal(1, Time.timeScale);
        game.btnMainMenu();
        Do("wait 1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ShopShowsTrainsAndSellsThemForScore()
    {
        PlayerPrefs.SetInt("Score", 2500);
        Menu();
        Do("tap Start");
        // With 2500 in Score, the next train is the RU-3 at 2000 and shows FirstWagon1; buying it
        // leaves 500, sets store1 and replaces Buy with Play.
        Do("tap Next");
        Assert.Equal("RU-3 Train", Get<Text>("TrainName").text);
        Assert.Equal("2000", Get<Text>("TrainCost").text);
        Assert.True(Find("FirstWagon1").activeSelf);
        Assert.Null(Find("FirstWagon0"));
        Assert.NotNull(Find("Prev"));
        Assert.Null(Find("Play"));
        Do("tap Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("store1"));
        Assert.NotNull(Find("Play"));
        Assert.Null(Find("Buy"));
        // Five more Next taps reach the last train, where Next is gone. Buying it fails at 500
        // with store6 still 0, and Prev stores Train 5.
        for (int i = 0; i < 5; i++) Do("tap Next");
        Assert.Null(Find("Next"));
        Do("tap Buy");
        Assert.Equal(500, PlayerPrefs.GetInt("Score"));
        Assert.Equal(0, PlayerPrefs.GetInt("store6"));
        Do("tap Prev");
        Assert.Equal(5, PlayerPrefs.GetInt("Train"));
        // A second visit shows the owned RU-2 again.
        Menu();
        Do("tap Start");
        Assert.NotNull(Find("Play"));
        Assert.Null(Find("Buy"));
    }

    [Fact]
    public void AmazonGrantIsGivenOnTheFirstLaunchOnly()
    {
        Host.Load("MainMenu");
        Get<TrainSelect>("TrainSelect").IsAmazon = true;
        Do("wait 1");
        // The first launch with IsAmazon set gives 30000; a second load leaves a Score of 10
        // untouched.
        Assert.Equal(30000, PlayerPrefs.GetInt("Score"));
        PlayerPrefs.SetInt("Score", 10);
        Host.Load("MainMenu");
        Get<TrainSelect>("TrainSelect").IsAmazon = true;
        Do("wait 1");
        Assert.Equal(10, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void UpgradesCostTheShownPriceUpToTheSlidersMax()
    {
        PlayerPrefs.SetInt("Score", 10000);
        PlayerPrefs.SetFloat("Svalue01", 5);
        PlayerPrefs.SetFloat("Svalue02", 9);
        Menu();
        Do("tap Start");
        // Upgrade 1 at level 5 shows 600. Upgrade 0 at level 0 costs 100 (10000 to 9900), moves to
        // 1 in both the pref and the slider, then shows 126. Upgrade 2 at level 9 reaches 10, and
        // its button goes away.
        Assert.Equal("600", Get<Text>("Upgrade1Price").text);
        Do("tap Upgrade0");
        Assert.Equal(9900, PlayerPrefs.GetInt("Score"));
        Assert.Equal(1, PlayerPrefs.GetFloat("Svalue00"));
        Assert.Equal(1, Get<Slider>("Upgrade0Level").value);
        Assert.Equal("126", Get<Text>("Upgrade0Price").text);
        Do("tap Upgrade2");
        Assert.Null(Find("Upgrade2"));
        Assert.Equal(10, PlayerPrefs.GetFloat("Svalue02"));
        // At 50 points the 126 upgrade cannot be bought, so Svalue00 stays 1.
        PlayerPrefs.SetInt("Score", 50);
        Do("tap Upgrade0");
        Assert.Equal(1, PlayerPrefs.GetFloat("Svalue00"));
        Do("tap Play");
        // After Play, Global.ships[0] has range 10 and boom 1.
        Assert.Equal(10, Global.ships[0].range);
        Assert.Equal(1, Global.ships[0].boom);
        Do("tap CircleLine");
        Do("tap LocationNext");
        Do("wait 1");
        Control control = Get<Control>("Control");
        // In Game, enginepower is 0.1 + 1/80 = 0.1125 and breaker is 0.4 + 10/20 = 0.9, the
        // numerators being Svalue00 = 1 and Svalue02 = 10.
        Assert.Equal(0.1f + 1 / 80f, control.enginepower, 4);
        Assert.Equal(0.4f + 10 / 20f, control.breaker, 4);
    }

    [Fact]
    public void RewardVideoAddsScoreAndFreesTheButton()
    {
        Menu();
        // Spent since the shop read it, as LocationBuy does.
        PlayerPrefs.SetInt("Score", 200);
        Do("tap Start");
        // The button stays disabled until the reward arrives. By 'wait 100' the 500 has been added
        // to the 200 in prefs, giving 700, and not to the figure the shop read earlier.
        Do("tap GBNHZbtnReward");
        Assert.False(Get<UiButton>("GBNHZbtnReward").interactable);
        Do("wait 100");
        Assert.Equal(700, PlayerPrefs.GetInt("Score"));
        Assert.Equal("700", Get<Text>("Score").text);
        Assert.True(Get<UiButton>("GBNHZbtnReward").interactable);
        Assert.Null(Find("GBNHZshowReward(Clone)"));
        // Calling GetGoldFromVideo directly adds another 500, reaching 1200.
        Get<TrainSelect>("TrainSelect").GetGoldFromVideo();
        Assert.Equal(1200, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void RewardVideoGivesUpWithoutAnAd()
    {
        Host.Load("MainMenu");
        // With GBNHZinit inactive no ad comes, so the button stays disabled through 'wait 150', is
        // enabled again by 'wait 180', and no score is given.
        Find("GBNHZinit").SetActive(false);
        Do("wait 1");
        Do("tap Start");
        Do("tap GBNHZbtnReward");
        Do("wait 150");
        Assert.False(Get<UiButton>("GBNHZbtnReward").interactable);
        Do("wait 30");
        Assert.True(Get<UiButton>("GBNHZbtnReward").interactable);
        Assert.Null(Find("GBNHZshowReward(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void RewardInGameGoesThroughControl()
    {
        PlayerPrefs.SetInt("Score", 100);
        Host.Load("Game");
        Do("wait 1");
        // HeyzapAds is started after Game loads, and a rewardType 2 reward is built with its
        // button. The 500 then goes through Control: Score rises from 100 to 600, and ScoreAdd
        // shows +500.
        HeyzapAds.start("test", 1);
        Host.Build(() =>
        {
            GBNHZshowReward reward = new GameObject("reward").AddComponent<GBNHZshowReward>();
            reward.rewardType = 2;
            reward.btn = new GameObject("btn");
            reward.btn.AddComponent<UiButton>();
            reward.btn.AddComponent<GBNHZbtnReward>();
        });
        Do("wait 100");
        Assert.Equal(600, PlayerPrefs.GetInt("Score"));
        Assert.Equal("+500", Get<TextMesh>("ScoreAdd").text);
    }

    [Fact]
    public void InterstitialsShowWhenReadyAndKeepAnEarlierPause()
    {
        Menu();
        // An interstitial is ready at start. With time already stopped and the volume at 0.3,
        // 'wait 60' brings the volume back to 1 but leaves the time scale at 0.
        Assert.True(HZInterstitialAd.IsAvailable());
        AudioListener.volume = 0.3f;
        Time.timeScale = 0;
        Do("wait 60");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        GBNHZshow show = Get<GBNHZshow>("GBNHZshow");
        Time.timeScale = 1;
        AudioListener.volume = 0.3f;
        // Show sets t to loadtime. After 'wait 60', t is at updatetime, the volume is 1 and time
        // runs; by 'wait 40' the cross-promo object is gone.
        show.Show();
        Assert.Equal(show.loadtime, show.t);
        Do("wait 60");
        Assert.Equal(show.updatetime, show.t, 0);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        Do("wait 40");
        Assert.Null(Find("GBNHZCrosspromoShow"));
    }

    [Fact]
    public void SmallMenuCallsOpenQuitPlayAndFill()
    {
        tgGame game = Menu();
        var log = new StringWriter();
        var stdout = System.Console.Out;
        // OpenGameURL's output is captured by swapping Console.Out, which is restored before the
        // captured text is checked.
        System.Console.SetOut(log);
        game.OpenGameURL("https://example.com/x");
        System.Console.SetOut(stdout);
        Assert.Contains("OpenURL https://example.com/x", log.ToString());
        AudioSource speaker = new GameObject("Speaker").AddComponent<AudioSource>();
        // Given the object's name, soundPlay starts that object's AudioSource.
        game.soundPlay("Speaker");
        Assert.True(speaker.isPlaying);
        Do("tap Quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void BarClampsAndShowHideFollowTheMenus()
    {
        GameObject menu = null, a = null, b = null, panel = null;
        tgBar bar = null;
        tgShowHide inverted = null;
        Host.Build(() =>
        {
            GameObject barObject = new GameObject("bar");
            barObject.AddComponent<Image>();
            bar = barObject.AddComponent<tgBar>();
            menu = new GameObject("menu");
            a = new GameObject("a");
            b = new GameObject("b");
            ShowHide showHide = new GameObject("sh").AddComponent<ShowHide>();
            showHide.menu = new[] { menu };
            showHide.btn1 = a;
            showHide.btn2 = b;
            inverted = new GameObject("tsh").AddComponent<tgShowHide>();
            inverted.menu = new[] { menu };
            inverted.btn1 = a;
            inverted.btn2 = b;
            inverted.img = new GameObject("img").AddComponent<Image>();
            inverted.invert = true;
            panel = new GameObject("mag");
            panel.AddComponent<ShowHideMag>().mag = panel;
        });
        // Set(150) is capped at 100; Add(−75) leaves 25, a fill of 0.25, and Add(−300) stops at 0.
        bar.Set(150);
        Assert.Equal(100, bar.current);
        bar.Add(-75);
        Assert.Equal(0.25f, bar.GetComponent<Image>().fillAmount);
        bar.Add(-300);
        Assert.Equal(0, bar.current);
        Do("wait 1");
        // While menu is active, ShowHide shows both buttons and the inverted tgShowHide turns
        // raycastTarget off on its image; once menu is inactive, the buttons hide and
        // raycastTarget is on again.
        Assert.True(a.activeSelf && b.activeSelf);
        Assert.False(inverted.img.raycastTarget);
        menu.SetActive(false);
        Do("wait 1");
        Assert.False(a.activeSelf || b.activeSelf);
        Assert.True(inverted.img.raycastTarget);
        // Mag(false) deactivates the mag object.
        panel.GetComponent<ShowHideMag>().Mag(false);
        Assert.False(panel.activeSelf);
    }
}
