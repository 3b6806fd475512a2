using System.Linq;
using com.drametor.hsp.unityPlugin;
using Start;
using UnityEngine;
using Xunit;

public class RankingTests
{
    // The menu with the LINE account linked through the HUD's invite button, the invite list closed.
    static void Linked()
    {
        Play.ToMenu();
        Play.Tap("inviteButton");
        Play.Wait(1);
        Assert.True(HSPLine.IsAccountAuthorized());
    }

    // The weekly ranking as the Challenge start shows it, last week's top three closed.
    static void ToRanking(System.Action linked = null)
    {
        Linked();
        if (linked != null) linked();
        Define.showChallengeRanking = true;
        Application.LoadLevel("Challenge");
        Play.Wait(3);
        Assert.Contains("Weekly RANKING", Play.Screen);
        Assert.Contains("last week's rankings", Play.Screen);
        Assert.True(UIManager.Tap(ViewRankingWeek.instanse.button.gameObject));
        Play.Wait(1);
    }

    // The rows a view's list holds, in order.
    static UIListItemContainer[] Rows(Component view)
    {
        return view.GetComponentsInChildren<UIListItemContainer>().Where(r => r.name.EndsWith("(Clone)")).ToArray();
    }

    static UIButton RowButton(int row)
    {
        return Rows(ViewRanking.instanse)[row].transform.FindChild("button").GetComponent<UIButton>();
    }

    [Fact]
    public void TheRankingShowsTheFriendsWeeklyScoresAndTheReportedOne()
    {
        ToRanking();
        string screen = Play.Screen;
        Assert.Contains("text score: 152.0m", screen);
        Assert.Contains("text score: 64.0m", screen);
        Assert.Contains("text textLeftTime:", screen);
        Assert.DoesNotContain("last week's rankings", screen);
        Assert.Contains("Anna", com.unity3d.player.UnityPlayer.currentActivity.textEntries.Values.Select(t => t.Trim(' ', '_')));

        // A reported score takes its place among the friends; last week's three show only once.
        HSPRanking.ReportRankingScore(1000, 1, "", null);
        V3Manager.instanse.Hide(V3ViewState.eRanking);
        V3Manager.instanse.Show(V3ViewState.eRanking);
        Play.Wait(2);
        Assert.Equal((2, 1000.0), (ViewRanking.instanse.sMyScore.grade, ViewRanking.instanse.sMyScore.score));
        Assert.DoesNotContain("last week's rankings", Play.Screen);

        // A device whose language writes numbers otherwise (Hebrew: another minus sign) reads the platform's answers the same.
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("he-IL");
        try { ToRanking(); }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
        Assert.Contains("text score: 152.0m", Play.Screen);
    }

    [Fact]
    public void ARunPassingAFriendShowsTheRankingUpWithBothPlayers()
    {
        ToRanking(() => HSPUnityPluginActivity.Settings.friends[1].weeklyScore = 10);
        Play.Tap("buttonStart");
        Play.Wait(3);
        Play.Hunt(120, () => Define.stageStage == StageState.eFail, false);
        Play.Wait(30);
        string screen = Play.Screen;
        foreach (string text in new[] { "congratulations !!", "text score: 1.0m", "control buttonMessage" }) Assert.Contains(text, screen);
        Assert.Contains("Ben", com.unity3d.player.UnityPlayer.currentActivity.textEntries.Values.Select(t => t.Trim(' ', '_')));
    }

    [Fact]
    public void AChallengeSentIsRewardedAndMarkedAndTheFifthIsTheLastOfTheDay()
    {
        ToRanking();
        Assert.True(UIManager.Tap(RowButton(0).gameObject));
        Play.Tap("buttonYes");
        Play.Wait(3);
        Assert.Contains("Received 100 Cherries!", Play.Screen);
        Assert.Equal(110, SaveManager.GetInt("Coin"));
        Assert.Equal(new[] { "u1002" }, HSPUnityPluginActivity.SentMessages.Last()["Receivers"]);
        Assert.Equal((2, 4), (RowButton(0).startFrame_evvetia, ViewRanking.instanse.canSendCount));

        ViewRanking.instanse.canSendCount = 0;
        ViewSending.instanse.Hide();
        Assert.True(UIManager.Tap(RowButton(1).gameObject));
        Play.Tap("buttonYes");
        Play.Wait(3);
        Assert.Equal(110, SaveManager.GetInt("Coin"));
    }

    [Fact]
    public void AFailedSendEndsInTheErrorWithNothingRewardedOrUsedUp()
    {
        ToRanking();
        HSPUnityPluginActivity.LineRefuses = true;
        Assert.True(UIManager.Tap(RowButton(0).gameObject));
        Play.Tap("buttonYes");
        Play.Wait(6);
        Assert.Equal((10, 0, 5), (SaveManager.GetInt("Coin"), RowButton(0).startFrame_evvetia, ViewRanking.instanse.canSendCount));
        Assert.False(ViewSending.instanse.gameObject.activeSelf);
    }

    [Fact]
    public void AnInviteGoesToAFriendWhoDoesNotPlayRewardsACloverAndIsNotOfferedAgain()
    {
        Linked();
        Play.Tap("inviteButton");
        Play.Wait(1);
        Assert.Single(Rows(ViewRecommend.instanse));
        Define.cloverCount = 3;
        Assert.True(UIManager.Tap(Rows(ViewRecommend.instanse)[0].transform.FindChild("button").gameObject));
        Play.Tap("buttonYes");
        Play.Wait(3);
        Assert.Equal((4, 1), (SaveManager.GetInt("Clover"), SaveManager.GetInt("__u2001")));
        Assert.Empty(Rows(ViewRecommend.instanse));
        Assert.Equal(new[] { "u2001" }, HSPUnityPluginActivity.SentMessages.Last()["Receivers"]);
    }
}
