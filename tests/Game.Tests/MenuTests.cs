using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OpeningChapterOneSpendsItsCherriesAndShowsItsFirstStage()
    {
        Play.ToMenu();
        Play.Tap("buttonPlay");
        Assert.Equal(MenuState.eChapter, Define.startMenuState);
        // the main panel is parked off the screen: a finger can't reach its buttons
        Assert.Null(Start.Program.Control("buttonExit"));
        Play.Tap("open");
        Assert.Equal((0, 1, 0), (SaveManager.GetInt("Coin"), SaveManager.GetInt("BookState0"), SaveManager.GetInt("StageState0_0")));
        Assert.Contains("text cherryCount: 0", Play.Screen);
        Play.Tap("button");
        Assert.Equal(MenuState.eStage, Define.startMenuState);
        Assert.Contains("text text: NEW!", Play.Screen);
        Play.Tap("buttonBack");
        Play.Tap("buttonBack");
        Assert.Equal(MenuState.eMenu, Define.startMenuState);
        Assert.Contains("control buttonPlay", Play.Screen);
    }

    [Fact]
    public void TooFewCherriesOpenNothingAndLeadToTheStore()
    {
        Play.ToMenu();
        Define.coinAllCount = 5;
        Play.Tap("buttonPlay");
        Play.Tap("open");
        Assert.Contains(V3Manager._EmptyCoin, Play.Screen);
        Assert.Equal((10, 0), (SaveManager.GetInt("Coin"), SaveManager.GetInt("BookState0")));
        Play.Tap("buttonOK");
        Assert.True(V3Manager.instanse.showStore);
        Assert.Contains("text textTitle: CHERRY SHOP", Play.Screen);
    }

    [Fact]
    public void ChallengeIsLockedUntilChapterTwoIsClearedThenStartsWithItsTutorial()
    {
        Play.ToMenu();
        Play.Tap("buttonChallenge");
        Assert.Contains(V3Manager._ChallengeLock, Play.Screen);
        Play.Tap("buttonOK");
        Define.saveBookState[1] = 2;
        Menu.instanse.RefreshMenu();
        Play.Tap("buttonChallenge");
        Assert.Equal("ChallengeTu", Define.stageLoading_Name);
    }

    [Fact]
    public void ExitAsksAndQuitsOnYes()
    {
        Play.ToMenu();
        Play.Tap("buttonExit");
        Assert.Contains(V3Manager._Quit, Play.Screen);
        Play.Tap("buttonYes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TheBackKeyAsksToEndTheGameOnceUntilTheAnswer()
    {
        Play.ToMenu();
        Input.PressKey(KeyCode.Escape);
        Play.Wait(0.5f);
        Assert.Contains(V3Manager._Quit, Play.Screen);
        Assert.True(Define.bQuit_Window);
        Play.Tap("buttonNo");
        Assert.False(Define.bQuit_Window);
        Assert.DoesNotContain(V3Manager._Quit, Play.Screen);
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void UpgradesOpenFromTheMenuWithAllTheirListsAndClose()
    {
        Play.ToMenu();
        Play.Tap("buttonUpgrade");
        string screen = Play.Screen;
        foreach (string text in new[] { "UPGRADE", "COMMON SKILLS", "Challenge SKILLS", "THROWING SKILLS" }) Assert.Contains(text, screen);
        Play.Tap("buttonClose");
        Assert.False(V3Manager.instanse.showUpgrade);
    }
}
