using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void ATouchThrowsAtTheRedDotAndHitsTheAnimalInItsPath()
    {
        Play.ToStage(0, 1);
        // the first stage played after the start shows the throw slots
        Assert.Contains("control gauge", Play.Screen);
        Play.AnimalAt(new Vector3(0, 2, 0));
        Play.Touch();
        Assert.True(Define.flyArrow);
        Assert.False(Define.rushArrow);
        Play.Wait(1);
        Assert.False(Define.flyArrow);
        Assert.Equal((1, 1), (Define.animalCount_kill, Define.hitComboCount));
        Assert.True(Define.pointValue > 0);
        Assert.True(Define.coinCount > 0);
        Assert.Contains("Score " + Define.pointValue, Play.Screen);
    }

    [Fact]
    public void ATiltedAimMissesAndEndsTheCombo()
    {
        Play.ToStage(0, 1);
        Play.AnimalAt(new Vector3(0, 2, 0));
        Define.hitComboCount = 3;
        Input.acceleration = new Vector3(-1, 0, 0);
        Play.Wait(0.5f);
        Assert.True(Define.player.aim.x < 0.1f);
        Play.Touch();
        Play.Wait(4);
        Input.acceleration = Vector3.zero;
        Assert.Equal((0, 0), (Define.animalCount_kill, Define.hitComboCount));

        // Inverted, the same tilt turns the other way.
        Define.control_Invert_X = true;
        Input.acceleration = new Vector3(-1, 0, 0);
        Play.Wait(1);
        Assert.True(Define.player.aim.x > 0.5f);
    }

    [Fact]
    public void APowerShotNeedsAFullCharge()
    {
        Play.ToStage(0, 1);
        GameObject power = ViewGameUI.instanse.buttonPower.gameObject;
        UIManager.Hold(power, true);
        Play.Wait(0.5f);
        UIManager.Hold(power, false);
        Play.Wait(0.1f);
        Assert.False(Define.arrowPowerOn);
        Assert.Equal(0, Define.arrowPowerRatio);

        UIManager.Hold(power, true);
        Play.Wait(1.2f);
        UIManager.Hold(power, false);
        Assert.True(Define.arrowPowerOn);
        Play.Touch();
        Play.Wait(4);
        Assert.False(Define.arrowPowerOn);
    }
}
