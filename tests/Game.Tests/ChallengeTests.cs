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
    public void AfterAThrowTheCameraStaysWhereTheRunHasScrolled()
    {
        ToRun();
        Play.Tap("buttonStart");
        Play.Wait(5);
        Play.Touch();
        Play.Wait(2);
        Assert.False(Define.flyArrow);
        Assert.InRange(Define.mainCamera.m_TargetPos.x - Define.mainCamera.startPosition.x - Define.challengeDistace, -0.1f, 0.1f);
    }

    [Fact]
    public void AUfoOverTheTracksIsInViewItsBeamCatchesAndTheHelpsAndBigTargetsShow()
    {
        ToRun();
        Play.Tap("buttonStart");
        Play.Wait(3);
        // a UFO over the farthest tracks, as ChallengeManager places them, and a rocket
        Vector3 over = new Vector3(Define.challengeDistace, 5, 0) + Define.groundRotation * Vector3.down * 4;
        UFO ufo = (UFO)Object.Instantiate(Define.challengeManager.UFO, over, Quaternion.Euler(270, 0, 0));
        Object.Instantiate(Define.challengeManager.objScrollBoost);
        Animal under = Play.AnimalAt(over + Vector3.down * 5);
        Define.animalMaker.ChallengeMakeAnimal(0, System.Array.Find(Define.challengeManager.animals, a => a.animal.type == AnimalType.eLion).animal, 0);
        Play.Wait(0.5f);
        Vector3 seen = Define.mainCamera.camera.WorldToViewportPoint(ufo.transform.position);
        Assert.True(seen.x > 0 && seen.x < 1 && seen.y > 0 && seen.y < 1, "UFO at " + seen);
        Assert.Contains("Hit the rocket to fly ahead!", Play.Screen);
        Assert.Contains("Hit the UFO: its beam catches the animals.", Play.Screen);
        Assert.Contains(Object.FindObjectsOfType<Animal>(), a => a.type == AnimalType.eLion && a.transform.FindChild("bigTarget(Clone)") != null);

        Play.Tap("buttonColse");
        Play.Tap("buttonColse");
        ufo.Hit();
        Play.Wait(1);
        Assert.True(under.bHit);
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

        // With score updates off nothing is reported, and the run still ends at its result.
        ToRun();
        Define.updateScore = false;
        Play.Tap("buttonStart");
        Play.Wait(3);
        Define.LifeNum = 0;
        Play.Wait(15);
        Assert.Contains("RESULT", Play.Screen);
    }
}
