using System;
using System.IO;
using com.drametor.hsp.unityPlugin;
using Start;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheGameStartsLogsInAndReachesTheMenuWithTheFirstRunSave()
    {
        Play.ToMenu();
        Assert.Equal((1, 10, 1, 0, -1, 1), (SaveManager.GetInt("FirstExeV3"), SaveManager.GetInt("Coin"), SaveManager.GetInt("Level"),
            SaveManager.GetInt("BookState0"), SaveManager.GetInt("BookState1"), SaveManager.GetInt("Thunderbolt")));
        Assert.True(Define.serverPass);
        Assert.Equal(("Evvetia", 1001L), (V3Manager.sMyProfile.name, V3Manager.sMyProfile.memberNo));
        Assert.Equal(5, Define.cloverCount);
        // The cherries show with the chapters, not on the main panel.
        Assert.DoesNotContain("cherryCount", Play.Screen);
        Play.Tap("buttonPlay");
        Assert.Contains("text cherryCount: 10", Play.Screen);

        // A second run reads the save instead of writing it.
        SaveManager.SetInt("Coin", 77);
        Play.Again();
        Play.Wait(5);
        Assert.Equal(("Menu", 77), (Application.loadedLevelName, Define.coinAllCount));
    }

    [Fact]
    public void TypedCommandsNameTheNthControlBeforeTheirNumber()
    {
        Environment.SetEnvironmentVariable("EVVETIA_SAVE", Path.Combine(Path.GetTempPath(), "evvetia-test-" + Guid.NewGuid().ToString("N")));
        TextReader input = Console.In;
        Console.SetIn(new StringReader("wait 5\ntap buttonOption\nwait 1\nslide sensitivity 1 0.25\nquit\n"));
        try { Program.Main(new string[0]); }
        finally { Console.SetIn(input); Environment.SetEnvironmentVariable("EVVETIA_SAVE", null); }
        Assert.Equal(0.5f, SaveManager.GetFloat("ControlSensitivity"));
    }

    [Fact]
    public void ARefusedLoginShowsTheConnectionErrorAndStaysOnTheLogo()
    {
        Play.Fresh();
        HSPUnityPluginActivity.Unreachable = true;
        Play.Wait(5);
        Assert.Equal("LogoIntro", Application.loadedLevelName);
        Assert.False(Define.serverPass);
        Assert.Contains("Failed to connect to the server", Play.Screen);
    }
}
