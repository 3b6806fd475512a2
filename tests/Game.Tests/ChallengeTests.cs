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
}
