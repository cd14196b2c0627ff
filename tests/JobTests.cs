using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One short test a job of shared/JOBS.md, through the scenes as the example builds them. Each test
/// starts a clean engine at scene 0 and plays by the example's commands.
/// </summary>
public class JobTests
{
    const string ToMenu = "wait 8.5";
    readonly StringWriter log = new StringWriter();

    public JobTests()
    {
        Console.SetOut(log);
        Program.Start();
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    int Logged(string text)
    {
        return log.ToString().Split(text).Length - 1;
    }

    static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<TextMesh>().text;
    }

    [Fact]
    public void Job1_LogoLoadsTheSplashAfterThreeSeconds()
    {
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
        Assert.DoesNotContain("GameBG", log.ToString());
        Run("wait 3.5");
        Assert.Equal("MENU", Application.loadedLevelName);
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
        PlayerPrefs.SetInt("lifeManager", 3);
        Run(ToMenu, "level Level 1", "wait 3", "tag other player", "tag sec_other player", "tag the_other player", "wait 1.9");
        Assert.False(Shown("VictroyScreen"));
        Run("wait 0.2");
        Assert.True(Shown("VictroyScreen"));
        int timeLeft = int.Parse(Label("Clock"));
        Assert.Equal(timeLeft, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level 1: completed"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level 2: locked", 1));
        Assert.True(Shown("WinThreeStar") && Shown("Win_Health_3"));
        Assert.Contains("Score 3 posted", log.ToString());
        Assert.Equal(1, Logged("game over ad INTERSTITIAL_ONE"));

        Run("tap Restart_Button", "wait 0.1");
        Assert.False(Shown("VictroyScreen"));
        Run("tag other player", "tag sec_other player", "tag the_other player", "wait 2.1");
        Assert.True(Shown("VictroyScreen"));
        Assert.Contains("Score 6 posted", log.ToString());
    }
}
