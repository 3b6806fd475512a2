using System;
using UnityEngine;
using Start;
using Xunit;

public class EndingTests
{
    static void ToCollection(int medals)
    {
        Play.ToMenu();
        for (int i = 0; i < medals; i++) SaveManager.SetInt("M" + (MedalType)i, 1);
        Application.LoadLevel("Collection");
        Play.Wait(3);
        Play.Tap("buttonColse");
    }

    [Fact]
    public void TheMedalChainReachingTheBossWinsTheEpilogueAndAGapLoses()
    {
        ToCollection((int)MedalType.MAX);
        Play.Wait(15);
        Assert.Equal("challengeEnding", Application.loadedLevelName);
        Play.Tap("buttonBack");
        Play.Wait(3);
        Assert.Equal("Menu", Application.loadedLevelName);

        ToCollection(3);
        Play.Wait(10);
        Assert.Equal(StageState.eFail, Define.stageStage);
        Assert.Contains("3medals gathered.", Play.Screen);
        Assert.Contains("26more medals!", Play.Screen);
    }

    [Fact]
    public void TheLastStageLeadsToTheEndingThatGoesBackToTheMenuOrOnToCollection()
    {
        Play.ToStage(5, 12);
        Play.Hunt(60);
        Assert.Equal(StageState.eSuccess, Define.stageStage);
        Play.Wait(5);
        Play.Tap("buttonNextStage");
        Play.Wait(3);
        Assert.Equal("stageEnding", Application.loadedLevelName);
        Play.Wait(3);
        Assert.Contains("But it's not over yet!", Play.Screen);
        Play.Wait(20);
        Assert.Equal("Menu", Application.loadedLevelName);

        Application.LoadLevel("stageEnding");
        Play.Wait(3);
        Play.Tap("button");
        Play.Wait(3);
        Assert.Equal("Collection", Application.loadedLevelName);
    }

    [Fact]
    public void TheCreditsCloseOnceEveryAnimalIsDown()
    {
        Play.ToMenu();
        Play.Tap("buttonCredits");
        Play.Wait(5);
        Assert.Equal(("Credit", StageState.ePlay), (Application.loadedLevelName, Define.stageStage));
        Assert.Null(Program.Control("buttonClose"));
        Play.Hunt(60);
        Play.Wait(2);
        Play.Tap("buttonClose");
        Play.Wait(3);
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
