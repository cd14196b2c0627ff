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
}
