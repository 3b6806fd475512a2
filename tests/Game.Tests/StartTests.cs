using com.drametor.hsp.unityPlugin;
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
