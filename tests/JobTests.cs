/*
 * Drives the game as a player would and checks the outcome of each job. Every test feeds text
 * commands (wait, tap, tag, load, level, key) through Program.Command, then inspects scene names,
 * PlayerPrefs, which named objects are found, text labels and everything written to the console.
 * The constructor must redirect the console and call Program.Start before any command runs. xUnit
 * builds a new instance for each test, so each log holds only that test's output. Parallel runs
 * are turned off because the console, the static singletons and PlayerPrefs are shared by all
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One short test a job of shared/JOBS.md, through the scenes as the example builds them. Each test
/// starts a clean engine at scene 0 and plays by the example's commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Reaches the menu from a fresh start. Job2 shows the menu loaded after 5 + 3.5 = 8.5 seconds
    /// in all.
    /// </summary>
    const string ToMenu = "wait 8.5";
    /// <summary>
    /// Holds all console output since this test's construction. Logged and the Contains checks
    /// search its whole text, so earlier lines still count.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        // Set before Program.Start so any output written during start-up is captured too.
        Console.SetOut(log);
        Program.Start();
    }

    /// <summary>
    /// Commands run strictly in the given order, each against the state the previous one left.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    /// <summary>
    /// Unity's GameObject.Find returns only active objects, so a screen that exists but is inactive
    /// reads as not shown.
    /// </summary>
    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>
    /// Counts occurrences by splitting the whole log on the text: a log "a X b X" splits into three
    /// pieces, giving 2.
    /// </summary>
    int Logged(string text)
    {
        return log.ToString().Split(text).Length - 1;
    }

    /// <summary>
    /// Throws if no object of that name is found, so call it only for objects the scene is known to
    /// show.
    /// </summary>
    static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void Job1_LogoLoadsTheSplashAfterThreeSeconds()
    {
        // Brackets the three-second switch: still on the logo at 2.9 seconds, on the splash at
        // exactly 3.
        Run("wait 2.9");
        Assert.Equal("logo", Application.loadedLevelName);
        Run("wait 0.1");
        Assert.Equal("SplashScene", Application.loadedLevelName);
    }

    [Fact]
    public void Job2_SplashSetsTheFirstRunDropsTheTitleAndLoadsTheMenu()
    {
        Run("wait 5");
        Assert.Equal(0, PlayerPrefs.GetInt("totalCoins", -1));
        Assert.Equal(2, PlayerPrefs.GetInt("onlyOnce"));
        Assert.True(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated());
        // It stops on the first frame below its rest at y 2.77584, one step of 2 units at most.
        Assert.InRange(GameObject.Find("Title").transform.position.y, 0.77f, 2.77584f);
        // At 5 seconds the background music has not been started yet; it starts with the menu.
        Assert.DoesNotContain("GameBG", log.ToString());
        Run("wait 3.5");
        Assert.Equal("MENU", Application.loadedLevelName);
        // Source 0 carries GameBG; Job15 stops GameBG and finds source 0 silent.
        Assert.True(MusicPlayer.mp.aS[0].isPlaying);
        Assert.Contains("Audio plays GameBG", log.ToString());
        Assert.Contains("main menu ad CROSS_PROMO", log.ToString());
    }

    [Fact]
    public void Job3_MenuSignsInAndItsButtonsReachPlayGames()
    {
        Run(ToMenu);
        GUIText feedback = GameObject.Find("userFeedBack_Text").GetComponent<GUIText>();
        Assert.Equal("Signed in blured", feedback.text);
        // The sign-out tap comes last, which is why Authenticated reads false afterwards.
        Run("tap showLeaderBoard", "tap showAchivments", "tap playButton", "tap signned_out");
        Assert.Contains("Play Games leaderboards:", log.ToString());
        Assert.Contains("Play Games achievements", log.ToString());
        Assert.False(GameManager.Instance.Authenticated);

        // A menu built while signed out follows a later sign-in.
        Run("load MENU", "tap signned_in", "wait 0.1");
        Assert.True(GameManager.Instance.Authenticated);
        Assert.Equal("Signed in blured", GameObject.Find("userFeedBack_Text").GetComponent<GUIText>().text);
    }

    [Fact]
    public void Job6_WinShowsTheVictoryOnceEachLevelPlayed()
    {
        // Three stored lives make Win_Health_3 the life icon expected on the victory screen.
        PlayerPrefs.SetInt("lifeManager", 3);
        // All three other circles are taken at about 3 seconds, which gives three stars. The
        // screen must not appear at 1.9 seconds but must appear by 2.1, bracketing a two-second
        // delay.
        Run(ToMenu, "level Level 1", "wait 3", "tag other player", "tag sec_other player", "tag the_other player", "wait 1.9");
        Assert.False(Shown("VictroyScreen"));
        Run("wait 0.2");
        Assert.True(Shown("VictroyScreen"));
        // The coins awarded equal the seconds left on the clock when the level was won.
        int timeLeft = int.Parse(Label("Clock"));
        Assert.Equal(timeLeft, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level 1: completed"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level 2: locked", 1));
        Assert.True(Shown("WinThreeStar") && Shown("Win_Health_3"));
        Assert.Contains("Score 3 posted", log.ToString());
        // One ad for one win; a second count would mean the victory ran twice.
        Assert.Equal(1, Logged("game over ad INTERSTITIAL_ONE"));

        // Restart must hide the screen so the second win can show it anew.
        Run("tap Restart_Button", "wait 0.1");
        Assert.False(Shown("VictroyScreen"));
        Run("tag other player", "tag sec_other player", "tag the_other player", "wait 2.1");
        Assert.True(Shown("VictroyScreen"));
        // The posted score accumulates: 3 after the first win, 6 after the second.
        Assert.Contains("Score 6 posted", log.ToString());
    }

    [Fact]
    public void Job4_HelpStepsThroughFivePagesAndFinishesToTheMenu()
    {
        // Next, Next, Back lands on the second page, and only that page is active.
        Run(ToMenu, "load Help", "tap Help_Next", "tap Help_Next", "tap Help_Back");
        Assert.True(Shown("Second"));
        Assert.False(Shown("First") || Shown("Third"));
        // Three more Nexts from the second page reach the fifth, where Finish returns to the menu.
        Run("tap Help_Next", "tap Help_Next", "tap Help_Next", "tap Help_Finish");
        Assert.Equal("MENU", Application.loadedLevelName);
        // Seven taps in all, 3 + 4, each playing the tap sound once.
        Assert.Equal(7, Logged("plays buttonTap once"));
    }

    [Fact]
    public void Job5_CirclesButTheFreeOneGainOneEveryTwoSeconds()
    {
        // Five seconds cover two full two-second steps, so the free circle's label is compared
        // against the others' after the same two steps.
        Run(ToMenu, "level Level 1", "wait 5");
        Assert.Equal("12", Label("player"));
        Assert.Equal("7", Label("other"));
        Assert.Equal("7", Label("the_other"));
        Assert.Equal("3", Label("free"));
    }

    [Fact]
    public void Job7_LoseShowsTheDefeatOnceAndTakesOneLife()
    {
        PlayerPrefs.SetInt("lifeManager", 2);
        // The player is tagged by the other circle straight away. The defeat must not show at 1.9
        // seconds but must show by 3.9.
        Run(ToMenu, "level Level 1", "tag player other", "wait 1.9");
        Assert.False(Shown("DefeatScreen"));
        Run("wait 2");
        Assert.True(Shown("DefeatScreen"));
        Assert.False(Shown("VictroyScreen"));
        Assert.Equal(1, PlayerPrefs.GetInt("lifeManager"));
        // The icons show the lives left after the loss.
        Assert.True(Shown("lose_Health_1"));
        Assert.Equal(1, Logged("game over ad INTERSTITIAL_ONE"));
    }

    [Fact]
    public void Job8_ClockCountsDownAndTimesOutToTheDefeat()
    {
        // The clock starts at 60 and reads 59 after 1.5 seconds. After 59 more seconds it reaches
        // 0 and sets the timeout flag.
        Run(ToMenu, "level Level 1", "wait 1.5");
        Assert.Equal("59", Label("Clock"));
        Assert.False(TimeUpdate.timeLose);
        Run("wait 59");
        Assert.Equal("0", Label("Clock"));
        Assert.True(TimeUpdate.timeLose);
        Assert.True(Shown("DefeatScreen"));
    }

    [Fact]
    public void Job9_PowerUpsSpendCoinsAndFreezeOrEmpower()
    {
        Run(ToMenu, "level Level 1");
        // Coins are set after the level loads; prices follow from the drops: 90 - 25 = 65, 65 - 30
        // = 35, 35 - 35 = 0.
        PlayerPrefs.SetInt("totalCoins", 90);
        Run("tap other_freeze", "wait 3");
        Assert.Equal(65, PlayerPrefs.GetInt("totalCoins"));
        // With the others frozen for three seconds, the other circle reads 5, below the 7 Job5
        // sees after five unfrozen seconds.
        Assert.Equal("5", Label("other"));
        Run("tap time_freeze");
        string clock = Label("Clock");
        Run("wait 2");
        Assert.Equal(35, PlayerPrefs.GetInt("totalCoins"));
        // The clock reads the same before and after two seconds of time freeze.
        Assert.Equal(clock, Label("Clock"));
        Run("tap superPower");
        Assert.Equal(0, PlayerPrefs.GetInt("totalCoins"));
        Assert.True(VirusPackage.superPower);
    }

    [Fact]
    public void PowerUpsWithTooFewCoinsOnlyPlayTheTap()
    {
        Run(ToMenu, "level Level 1");
        // Each balance is one coin below that power's price, so no purchase may go through.
        foreach (string power in new[] { "other_freeze 24", "time_freeze 29", "superPower 34" })
        {
            string[] priced = power.Split(' ');
            PlayerPrefs.SetInt("totalCoins", int.Parse(priced[1]));
            Run("tap " + priced[0]);
            Assert.Equal(int.Parse(priced[1]), PlayerPrefs.GetInt("totalCoins"));
        }
        Assert.False(UIRootManger.MyOtherAI.FreezeOthers);
        Assert.False(UIRootManger.MYTimeUpdate.FreezeMe);
        Assert.False(VirusPackage.superPower);
        // The level's buttons and its life display each play the tap.
        Assert.Equal(6, Logged("plays buttonTap once"));
    }

    [Fact]
    public void Job10_PauseStopsTheLevelUntilTheStoresBackAndRestartReloads()
    {
        // Pausing sets the time scale to 0, stops the background music and shows the store's first
        // page.
        Run(ToMenu, "level Level 1", "wait 1.5", "tap Pause_Button");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("clock freeze"));
        Assert.False(MusicPlayer.mp.aS[0].isPlaying);
        Assert.Contains("pause menu ad", log.ToString());
        Assert.Contains("plays buttonTap once", log.ToString());
        Run("wait 2");
        // The clock still reads 59 after two paused seconds.
        Assert.Equal("59", Label("Clock"));
        Run("tap store_back");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("clock freeze"));
        Assert.Equal("levelScene", Application.loadedLevelName);
        Run("wait 2", "tap Restart_Button");
        // One load from entering the level and one from Restart; the clock is back at its starting
        // 60.
        Assert.Equal(2, Logged("Loaded levelScene"));
        Assert.Equal("60", Label("Clock"));
    }

    [Fact]
    public void Job11_LevelShowsTheStoredLivesAndEscapeGoesToTheMenu()
    {
        PlayerPrefs.SetInt("lifeManager", 4);
        Run(ToMenu, "level Level 1", "wait 0.1");
        Assert.True(Shown("Health_4"));
        // Only the icon matching the four stored lives is active.
        Assert.False(Shown("Health_0") || Shown("Health_3") || Shown("Health_5"));
        Run("tap Clock");
        Assert.Equal(1, Logged("plays buttonTap once"));
        Run("key Escape");
        // The newline right after the text tells this ad apart from the menu ad Job2 logs with a
        // suffix.
        Assert.Contains("main menu ad" + Environment.NewLine, log.ToString());
        Assert.Equal("MENU", Application.loadedLevelName);
    }

    [Fact]
    public void Job12_TutorialHintHoldsTheLevelUntilTheFirstTap()
    {
        // During the tutorial hint the other circle stays at 5 after 2.5 seconds.
        Run(ToMenu, "level Level 4", "wait 2.5");
        Assert.True(Shown("handMovement") && Shown("textTutorial"));
        Assert.Equal("5", Label("other"));
        PlayerPrefs.SetInt("totalCoins", 100);
        Run("tap other_freeze", "wait 0.1");
        // The first tap only dismisses the hint; it buys nothing, so the coins stay at 100.
        Assert.Equal(100, PlayerPrefs.GetInt("totalCoins"));
        Assert.False(Shown("handMovement") || Shown("textTutorial"));
        Run("wait 0.1");
        // Growth resumes once the hint is gone.
        Assert.Equal("6", Label("other"));
    }

    [Fact]
    public void Job13_StorePagesBuyAndFacebookInvite()
    {
        Run(ToMenu, "load Store", "tap store_buy");
        Assert.Contains("GoogleIAB: purchase of com.nordaro.spin.coin1 unpaid", log.ToString());
        foreach (string page in new[] { "enemies freeze", "super power", "life gain" })
        {
            Run("tap store_right");
            Assert.True(Shown(page));
        }
        // Two steps left from the fourth page return to enemies freeze. One more step reaches
        // clock freeze, the first page.
        Run("tap store_left", "tap store_left");
        Assert.True(Shown("enemies freeze"));
        Assert.False(Shown("super power") || Shown("life gain") || Shown("clock freeze"));
        Run("tap store_left");
        Assert.True(Shown("clock freeze"));

        // The first Facebook tap only logs in; the app request is sent on the second tap.
        Run("tap store_right", "tap store_right", "tap store_right", "tap store_fb");
        Assert.True(FB.IsLoggedIn);
        Assert.DoesNotContain("FB: app request", log.ToString());
        Run("tap store_fb");
        Assert.Contains("FB: app request", log.ToString());
    }

    [Fact]
    public void StoreBackFromEachPageOfTheStoreSceneLoadsTheMenu()
    {
        Run(ToMenu);
        // Page 0 is left at once; pages 1 to 3 are reached by that many right taps before
        // store_back.
        for (int page = 0; page < 4; page++)
        {
            Run("load Store");
            for (int step = 0; step < page; step++) Run("tap store_right");
            Run("tap store_back");
            Assert.Equal("MENU", Application.loadedLevelName);
        }
    }

    [Fact]
    public void Job14_StoreAddsALifeEveryTenMinutesUpToFive()
    {
        PlayerPrefs.SetInt("lifeManager", 4);
        Run(ToMenu, "load Store", "wait 1.5");
        // A life takes 600 seconds. At 1.5 seconds, 598.5 remain, and the label shows 598.
        Assert.Equal("598", GameObject.Find("clockText").GetComponent<GUIText>().text);
        Assert.True(Shown("lifeGain_Health_4"));
        // 600.5 seconds in total pass the first full interval, so the fifth life is added.
        Run("wait 599");
        Assert.Equal(5, PlayerPrefs.GetInt("lifeManager"));
        Assert.True(Shown("lifeGain_Health_5"));
        Assert.False(Shown("lifeGain_Health_4"));
        // A further 601 seconds add nothing, because five is the cap.
        Run("wait 601");
        Assert.Equal(5, PlayerPrefs.GetInt("lifeManager"));
    }

    [Fact]
    public void Job15_MusicPlaysOnAnIdleSourceAndStops()
    {
        Run(ToMenu);
        MusicPlayer music = MusicPlayer.mp;
        AudioClip menu = new AudioClip { name = "menu" };
        // GameBG already plays on source 0, so asking again leaves source 1 idle.
        music.PlayOnlyOneInstance(music.GameBG);
        Assert.False(music.aS[1].isPlaying);
        // Play takes the first idle source, here source 1.
        music.Play(menu);
        Assert.True(music.aS[1].isPlaying);
        Assert.Same(menu, music.aS[1].clip);
        // Stopping one clip silences only the source playing it; StopMusic without a clip stops
        // every source.
        music.StopMusic(music.GameBG);
        Assert.False(music.aS[0].isPlaying);
        Assert.True(music.aS[1].isPlaying);
        music.StopMusic();
        Assert.False(music.aS[1].isPlaying);
    }

    [Fact]
    public void MusicIsDroppedWhenAllSourcesAreBusyAndStoppedWhenSoundIsOff()
    {
        Run(ToMenu);
        MusicPlayer music = MusicPlayer.mp;
        AudioClip menu = new AudioClip { name = "menu" }, level = new AudioClip { name = "level" };
        // GameBG holds source 0 and menu takes source 1, so level finds no idle source and is
        // dropped.
        music.Play(menu);
        music.Play(level);
        Assert.DoesNotContain(music.aS, source => source.clip == level);
        Prefences.p.setSound(false);
        // With sound off, Play stops every source instead of starting one.
        music.Play(level);
        Assert.DoesNotContain(music.aS, source => source.isPlaying);
    }

    [Fact]
    public void Job16_SoundEffectsCycleThroughThePoolAndAreSilentWithSoundOff()
    {
        // Four Back taps on the first help page each play the sound. The fifth, made with sound
        // off, writes no line, so only four entries are read.
        Run(ToMenu, "load Help", "tap Help_Back", "tap Help_Back", "tap Help_Back", "tap Help_Back");
        Prefences.p.setSound(false);
        Run("tap Help_Back");
        // The pool of four follows MusicPlayer's two sources on the Audio object; it uses 1, 2, 0, 1.
        string[] played = Array.FindAll(log.ToString().Split(Environment.NewLine), line => line.EndsWith("plays buttonTap once"));
        // The third word of each line is the source index.
        Assert.Equal(new[] { "3", "4", "2", "3" }, Array.ConvertAll(played, line => line.Split(' ')[2]));
    }

    [Fact]
    public void Job17_SoundSettingIsStoredAndTurnedOnAtAwake()
    {
        // The stored setting is off before start-up, yet sound reads on by 3.1 seconds, once Awake
        // has run.
        PlayerPrefs.SetInt("isSoundActive", 0);
        Run("wait 3.1");
        Assert.True(Prefences.p.IsSoundActive());
        // setSound writes the stored flag at once.
        Prefences.p.setSound(false);
        Assert.Equal(0, PlayerPrefs.GetInt("isSoundActive"));
        Assert.False(Prefences.p.IsSoundActive());
    }

    [Fact]
    public void Job18_CircleLogsItsFirstTimeAtZero()
    {
        // The first-time line appears within 0.1 seconds of the tag; the other line only after two
        // more seconds.
        Run(ToMenu, "level Level 1", "tag player captured", "wait 0.1");
        Assert.Contains("its first time", log.ToString());
        Assert.DoesNotContain("U r In Other", log.ToString());
        Run("wait 2");
        Assert.Contains("U r In Other", log.ToString());
    }

    [Fact]
    public void VictoryStarsFollowTheTimeLeftAndAreStoredForTheLevel()
    {
        Run(ToMenu);
        // Each entry is level, seconds waited before the wins, and expected stars: waits of 10, 30
        // and 40 seconds give 3, 2 and 1. Each win unlocks the next level.
        foreach (string play in new[] { "Level 1,10,3", "Level 2,30,2", "Level 3,40,1" })
        {
            string[] level = play.Split(',');
            Run("level " + level[0], "wait " + level[1], "tag other player", "tag sec_other player", "tag the_other player", "wait 2.1");
            // The empty first entry lets the star count index the object name directly.
            Assert.True(Shown(new[] { "", "WinOneStar", "WinTwoStar", "WinThreeStar" }[int.Parse(level[2])]));
        }
        // After the last play only the one-star object remains active.
        Assert.False(Shown("WinTwoStar") || Shown("WinThreeStar"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "star_1", "star_2", "star_3" }.Select(star => PlayerPrefs.GetInt("Level 1: " + star)));
        // A default of -1 tells an unwritten star from one stored as 0.
        Assert.Equal(new[] { 1, 1, -1 }, new[] { "star_1", "star_2", "star_3" }.Select(star => PlayerPrefs.GetInt("Level 2: " + star, -1)));
        Assert.Equal(new[] { 1, -1, -1 }, new[] { "star_1", "star_2", "star_3" }.Select(star => PlayerPrefs.GetInt("Level 3: " + star, -1)));
        // Winning level 3 unlocks level 4.
        Assert.Equal(0, PlayerPrefs.GetInt("Level 4: locked", 1));
    }
}
