using UnityEngine;
using Xunit;

public class StageTypeTests
{
    [Fact]
    public void BowlingIsWonByKnockingAllDownAndLostWhenTheThrowsRunOut()
    {
        Play.ToStage(0, 3);
        Assert.Equal((GameType.Bowling, 3), (Define.gameType, Define.stageManager.arrowCount));
        Play.Hunt(30);
        Assert.Equal(StageState.eSuccess, Define.stageStage);
        Play.Wait(3);
        Assert.Equal(Define.stageManager.arrowCount + 1, SaveManager.GetInt("StageState0_2"));

        // The last throw is waited for while it flies, then the stage is lost. Into the ground, a throw lands
        // before its time is out, and a touch with no throw left throws nothing.
        Play.ToStage(0, 3);
        Play.Tilt(0, -1, 1);
        for (int i = 0; i < 4; i++) { Play.Touch(); Play.Wait(1.2f); }
        Assert.Equal((StageState.ePlay, 0), (Define.stageStage, Define.stageManager.arrowCount));
        Play.Wait(5);
        Assert.Equal(StageState.eFail, Define.stageStage);
    }

    [Fact]
    public void AppleIsWonByShootingEveryAppleBeforeTheClockAndLostAfterIt()
    {
        Play.ToStage(0, 5);
        Assert.Equal(GameType.Apple, Define.gameType);
        Play.Hunt(20);
        Assert.Equal(StageState.eSuccess, Define.stageStage);

        Play.ToStage(0, 5);
        Play.Tilt(0, 1, 1);
        Play.Wait(20);
        Assert.Equal(StageState.eFail, Define.stageStage);
        Assert.True(Define.stageManager.appleCount > 0);
    }

    [Fact]
    public void TheBossFallsAfterItsHitsAndItsStonesCostLives()
    {
        Play.ToStage(0, 8);
        Assert.Equal(GameType.Boss, Define.gameType);
        Play.Hunt(90);
        Assert.Equal(StageState.eSuccess, Define.stageStage);

        // Left alone, the stones take every life.
        Play.ToStage(0, 8);
        Play.Wait(90);
        Assert.Equal((StageState.eFail, 0), (Define.stageStage, Define.LifeNum));
    }

    [Fact]
    public void TheThunderboltSpendsOneAndStrikesTheAnimalsInRange()
    {
        Play.ToStage(0, 2);
        Animal near = Play.AnimalAt(new Vector3(-2, 2, 0));
        Play.Tap("buttonThunder");
        Play.Wait(3);
        Assert.Equal((0, 0), (Define.thunderboltCount, SaveManager.GetInt("Thunderbolt")));
        Assert.True(near == null || near.bHit);
        Assert.Equal(1, Define.thunderbolt_useCountByStage);
    }

    [Fact]
    public void ABoomItemCaughtByAThrowBlowsUpTheAnimalsAroundTheHit()
    {
        Play.ToStage(0, 2);
        Define.itemMaker.AddItem(ItemType.eBoom);
        Item item = Define.itemList[0];
        item.position = new Vector3(480, 320, 0);
        item.velocity = Vector3.zero;
        Play.Touch();
        Play.Wait(2);
        // caught, it is held for the next throw
        Assert.Equal((ItemState.Ready, ItemType.eBoom), (item.state, Define.itemType));
        Animal hit = Play.AnimalAt(new Vector3(0, 2, 0));
        Animal beside = Play.AnimalAt(new Vector3(1.8f, 2, 0));
        Play.Touch();
        Play.Wait(1);
        Assert.Equal(ItemState.UseSuccess, item.state);
        Assert.Equal(ItemType.None, Define.itemType);
        Assert.True(hit.bHit && beside.bHit);
    }
}
