using UnityEngine;
using Xunit;

public class StageTests
{
    [Fact]
    public void ANormalStageClearedSavesItsStarsAndScoreOpensTheNextAndAddsTheCoins()
    {
        Play.ToStage(0, 1);
        Play.Hunt(60);
        Assert.Equal(StageState.eSuccess, Define.stageStage);
        int coins = Define.coinCount;
        Play.Wait(5);
        int stars = SaveManager.GetInt("StageState0_0");
        Assert.Equal(Define.LifeNum, stars);
        Assert.Equal(Define.pointValue + 1000 * stars, SaveManager.GetInt("StageScore0_0"));
        Assert.Equal(0, SaveManager.GetInt("StageState0_1"));
        Assert.Equal(10 + coins, SaveManager.GetInt("Coin"));
        Assert.Contains("STAGE 1 CLEAR", Play.Screen);
        Assert.Contains("control buttonNextStage", Play.Screen);
    }

    [Fact]
    public void ALostStageKeepsItsCoinsAndSavesNoStars()
    {
        Play.ToStage(0, 1);
        Play.Wait(60);
        Assert.Equal(StageState.eFail, Define.stageStage);
        Assert.Equal(0, Define.LifeNum);
        Assert.Equal((-1, 10 + Define.coinCount), (SaveManager.GetInt("StageState0_0"), SaveManager.GetInt("Coin")));
        Assert.Contains("GAME OVER", Play.Screen);
        Assert.Contains("text cherryCount: " + (10 + Define.coinCount), Play.Screen);
        Assert.Contains("control buttonRestartFail", Play.Screen);
    }

    [Fact]
    public void AStageBringsAnimalsOfSeveralKindsAndItemsAndAPredatorScaresItsPrey()
    {
        Play.ToStage(0, 2);
        System.Collections.Generic.HashSet<AnimalType> seen = new System.Collections.Generic.HashSet<AnimalType>();
        bool scared = false, items = false;
        for (int frame = 0; frame < 20 * 60; frame++)
        {
            Define.LifeNum = 3;
            Engine.Frame();
            foreach (Animal animal in Object.FindObjectsOfType<Animal>())
            {
                seen.Add(animal.type);
                scared |= animal.type == AnimalType.eRabbit1 && animal.speed > 1.5f;
            }
            items |= Define.itemList.Count > 0;
        }
        Assert.Subset(seen, new System.Collections.Generic.HashSet<AnimalType> { AnimalType.eLion, AnimalType.eSheep1, AnimalType.eWolf, AnimalType.eTurtle, AnimalType.eRhino, AnimalType.eGiraffe1 });
        Assert.True(scared && items);
    }

    [Fact]
    public void ClearingStageTwelveClearsTheChapterAndOpensTheNext()
    {
        Play.ToStage(0, 12);
        Play.Hunt(60);
        Assert.Equal(StageState.eSuccess, Define.stageStage);
        Assert.Equal((2, 0), (SaveManager.GetInt("BookState0"), SaveManager.GetInt("BookState1")));
    }

    [Fact]
    public void HelpsGiveWhatTheySayOnTheirStages()
    {
        // Stage 4: closing the first help gives the second throw.
        Play.ToStage(0, 4);
        Assert.Equal((1, 1), (Define.levelThrow[1], SaveManager.GetInt("LevelT1")));

        // Stage 2: a player short of 50 cherries gets 50 with the clear.
        Play.ToStage(0, 2);
        Play.Hunt(60);
        int coins = Define.coinCount;
        Play.Wait(5);
        Assert.Contains("A gift of 50 cherries!", Play.Screen);
        Assert.Equal(10 + 50 + coins, SaveManager.GetInt("Coin"));
    }

    [Fact]
    public void StopPausesTheStageAndContinueResumesIt()
    {
        Play.ToStage(0, 1);
        Play.Tap("buttonStop");
        Assert.Equal((StageState.eStop, 0f), (Define.stageStage, Time.timeScale));
        Assert.Contains("control buttonContinue", Play.Screen);
        Play.Tap("buttonContinue");
        Assert.Equal((StageState.ePlay, 1f), (Define.stageStage, Time.timeScale));
        // The back key pauses too.
        Input.PressKey(KeyCode.Escape);
        Play.Wait(0.5f);
        Assert.Equal(StageState.eStop, Define.stageStage);
    }

    [Fact]
    public void TheIntroOfTheFirstStageLeadsIntoIt()
    {
        Play.ToMenu();
        Define.saveBookState[0] = 1;
        Define.saveStageState[0, 0] = 0;
        Play.Tap("buttonPlay");
        Play.Tap("button");
        Play.Tap("itemObj(Clone)");
        Assert.Equal("Intro", Application.loadedLevelName);
        Play.Wait(20);
        Assert.Equal("s0_1", Application.loadedLevelName);
        Assert.Equal(StageState.ePlay, Define.stageStage);
    }
}
