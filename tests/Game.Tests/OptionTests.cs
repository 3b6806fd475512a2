using com.drametor.hsp.unityPlugin;
using UnityEngine;
using Xunit;

public class OptionTests
{
    [Fact]
    public void SoundOffIsSavedAndStopsTheMenuMusic()
    {
        Play.ToMenu();
        Assert.NotNull(GameObject.FindWithTag("BGM"));
        Play.Tap("buttonOption");
        Play.Tap("buttonSound");
        Assert.Equal((false, false, 0), (Define.audioEnable, UIManager.instance.audioEnable, SaveManager.GetInt("AudioEnable")));
        Assert.Null(GameObject.FindWithTag("BGM"));
        Assert.Contains("Sound Off", Play.Screen);
        Play.Tap("buttonSound");
        Assert.NotNull(GameObject.FindWithTag("BGM"));
    }

    [Fact]
    public void ControlSettingsAreSavedAndTheAimFollowsThem()
    {
        Play.ToMenu();
        Play.Tap("buttonOption");
        Play.Tap("buttonHorz");
        Assert.True(UIManager.Slide(ViewOption.instanse.sensitivity.gameObject, 0.25f));
        Assert.Equal((1, 0.5f), (SaveManager.GetInt("ControlInvert_X"), SaveManager.GetFloat("ControlSensitivity")));
        Play.Tap("buttonClose");
        // the panel comes back to where it came the first time
        Vector3 shown = ViewOption.instanse.transform.localPosition;
        Play.Tap("buttonOption");
        Play.Wait(1);
        Assert.Equal(shown, ViewOption.instanse.transform.localPosition);
        Play.Tap("buttonClose");

        Application.LoadLevel("s0_2");
        Play.Wait(2.5f);
        Assert.True(Define.control_Invert_X);
        Play.Tilt(0.5f, 0, 1);
        // inverted: a tilt to the right moves the dot left, half as far at half the sensitivity
        Assert.InRange(Define.player.aim.x, 0.36f, 0.39f);
    }

    [Fact]
    public void AResetAskedYesBringsBackTheFirstRunSaveAndNoKeepsIt()
    {
        Play.ToMenu();
        Play.Tap("buttonPlay");
        Play.Tap("open");
        Play.Tap("buttonBack");
        Play.Tap("buttonOption");
        Play.Tap("buttonGameReset");
        Assert.Contains(V3Manager._GameReset, Play.Screen);
        Assert.Equal(0f, Time.timeScale);
        Play.Tap("buttonNo");
        Assert.Equal(1, SaveManager.GetInt("BookState0"));

        Play.Tap("buttonGameReset");
        Play.Tap("buttonYes");
        Assert.Equal((10, 0, 5), (SaveManager.GetInt("Coin"), SaveManager.GetInt("BookState0"), Define.cloverCount));
    }

    [Fact]
    public void HelpOpensTheWebViewThroughThePlatform()
    {
        Play.ToMenu();
        Play.Tap("buttonOption");
        Play.Tap("buttonHelp");
        Assert.True(HSPUiLauncher.GetInstance().IsShow());
        Assert.Equal(V3Manager._urlHelp, HSPUiLauncher.GetInstance().GetCurrentView().GetParameter("weburl"));
    }
}
