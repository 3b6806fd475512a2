using Start;
using UnityEngine;
using Xunit;

public class ChallengeTests
{
    [Fact]
    public void TheTutorialsFiveLessonsEndInItsSaveAndTheChallenge()
    {
        Play.ToMenu();
        Application.LoadLevel("ChallengeTu");
        Play.Wait(6);
        Play.Hunt(60, () => Define.stageManager.makePowerButton);
        // The last lesson: a shot only with a full charge of the power button.
        Play.Wait(1);
        Assert.True(UIManager.Hold(ViewGameUI.instanse.buttonPower.gameObject, true));
        Play.Wait(1.2f);
        UIManager.Hold(ViewGameUI.instanse.buttonPower.gameObject, false);
        Play.Hunt(30, () => Program.Control("_button") != null);
        Play.Tap("_button");
        Assert.True(SaveManager.HasKey("EndChallengeTu"));
        Play.Wait(6);
        Assert.Equal("Challenge", Application.loadedLevelName);
    }

    // From the menu into a Challenge run, its ranking shown first and its start button.
    static void ToRun()
    {
        Play.ToMenu();
        Define.showChallengeRanking = true;
        Application.LoadLevel("Challenge");
        Play.Wait(3);
    }

    [Fact]
    public void ARunStartsOnlyWithACloverAndSpendsIt()
    {
        ToRun();
        Define.cloverCount = 0;
        Play.Tap("buttonStart");
        Play.Wait(2);
        Assert.Contains("Not enough clover!", Play.Screen);
        Assert.NotEqual(StageState.ePlay, Define.stageStage);

        ToRun();
        Play.Tap("buttonStart");
        Play.Wait(3);
        Assert.Equal((StageState.ePlay, 4, 4), (Define.stageStage, Define.cloverCount, SaveManager.GetInt("Clover")));
    }

    [Fact]
    public void AFullGaugeBoostsTheRunWithACherryBurst()
    {
        ToRun();
        Play.Tap("buttonStart");
        Play.Wait(3);
        float before = Define.challengeDistace;
        Define.boostPower = Define.boostPowerMax;
        Play.Wait(1);
        Assert.True(Define.challengeManager.scrolling_Boost);
        Assert.Equal(0, Define.boostPower);
        Play.Wait(2);
        Assert.True(Define.challengeDistace - before > 5);
    }

    [Fact]
    public void AtGameOverTheBestIsSavedTheScoreReportedAndTheExperienceRaisesTheLevel()
    {
        ToRun();
        Play.Tap("buttonStart");
        Define.levelEx = V3Manager.instanse.GetNextLevelExp() - 1;
        Play.Wait(3);
        Play.Hunt(30);
        Play.Hunt(120, () => Define.stageStage == StageState.eFail, false);
        Play.Wait(30);
        Assert.Equal(StageState.eFail, Define.stageStage);
        float best = SaveManager.GetFloat("ChallengeBestDistace");
        Assert.True(best > 0);
        Assert.Equal((2, 2, 5), (Define.level, SaveManager.GetInt("Level"), Define.cloverCount));

        HSPRanking ranking = null;
        Callbacks cb = new Callbacks();
        HSPRanking.LoadRanking(0, 1, cb.As<HSPRanking.HSPLoadRankingCB>());
        Play.Wait(0.1f);
        ranking = (HSPRanking)cb.Last("OnRankingLoad")[0];
        ranking.QueryScoresByScope(HSPRanking.HSPRankingScope.FRIENDS, HSPRanking.HSPRankingPeriod.WEEK, 1, 50, cb.As<HSPRanking.HSPQueryScoresByScopeCB>());
        Play.Wait(0.1f);
        Assert.Equal((int)(best * 10), (int)((HSPScore)cb.Last("OnScoresReceive")[0]).GetScore());
    }
}
