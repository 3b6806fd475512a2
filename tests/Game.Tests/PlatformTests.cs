using System;
using System.Collections.Generic;
using System.Linq;
using com.drametor.hsp.unityPlugin;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class PlatformTests
{
    readonly Callbacks cb = new Callbacks();

    public PlatformTests() { Callbacks.StartPlatform(); }

    static void Answers() { Engine.Frame(); }

    HSPCore Core { get { return HSPCore.GetInstance(); } }

    [Fact]
    public void LoginRunsToTheAfterLoginListenerAndTheServerClock()
    {
        Core.AddAfterLoginListener(cb.As<HSPCore.HSPAfterLoginListener>());
        Core.AddAfterResetAccountListener(cb.As<HSPCore.HSPAfterResetAccountListener>());
        Assert.Equal(HSPCore.HSPState.UNINITIALIZED, Core.GetState());
        Core.Login(true, cb.As<HSPCore.HSPLoginCB>());
        Answers();
        Assert.True(cb.Result("OnLogin").IsSuccess());
        Assert.True((bool)cb.Last("OnLogin")[1]);
        Assert.Equal(1, cb.Count("OnAfterLogin"));
        Assert.Equal(HSPCore.HSPState.LOGIN_RECEIVE, Core.GetState());
        Assert.Equal(1001, Core.GetMemberNo());

        Core.RequestServerUTC(cb.As<HSPCore.HSPRequestServerUTCCB>());
        Core.Suspend(cb.As<HSPCore.HSPSuspendCB>());
        Assert.False(HSPLine.IsAccountAuthorized());
        Core.RequestMappingToAccount(cb.As<HSPCore.HSPRequestMappingToAccountCB>());
        Answers();
        Assert.InRange((DateTime)cb.Last("OnServerUTCReceive")[0], DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
        Assert.True(cb.Result("OnSuspend").IsSuccess());
        Assert.True(cb.Result("OnIdpIDMap").IsSuccess());
        Assert.True(HSPLine.IsAccountAuthorized());

        Core.Logout(cb.As<HSPCore.HSPLogoutCB>());
        Answers();
        Assert.Equal(HSPCore.HSPState.LOGIN_PHASE2, Core.GetState());
        Core.ResetAccount(cb.As<HSPCore.HSPResetAccountCB>());
        Answers();
        Assert.True(cb.Result("OnAccountReset").IsSuccess());
        Assert.Equal(1, cb.Count("OnAfterResetAccount"));
        Assert.False(HSPLine.IsAccountAuthorized());
    }

    [Fact]
    public void MyProfileChangesAreKeptAndPushedAndProfilesComeFromTheSettings()
    {
        HSPMyProfile.AddMyProfileChangeListener(cb.As<HSPMyProfile.HSPChangeMyProfileListener>());
        Callbacks second = new Callbacks();
        HSPMyProfile.AddMyProfileChangeListener(second.As<HSPMyProfile.HSPChangeMyProfileListener>());
        HSPMyProfile.LoadMyProfile(cb.As<HSPMyProfile.HSPLoadMyProfileCB>());
        Answers();
        HSPMyProfile mine = (HSPMyProfile)cb.Last("OnMyProfileLoad")[0];
        Assert.Equal("Evvetia", mine.GetNickname());
        mine.ReportNickname("Neo", cb.As<HSPMyProfile.HSPReportNicknameCB>());
        mine.DeleteProfileImage(cb.As<HSPMyProfile.HSPDeleteProfileImageCB>());
        HSPMyProfile.LoadMyProfile(cb.As<HSPMyProfile.HSPLoadMyProfileCB>());
        Answers();
        Assert.Equal(("Neo", "Neo"), (cb.Last("OnMyProfileNicknameChange")[0], second.Last("OnMyProfileNicknameChange")[0]));
        Assert.True(cb.Result("OnDelete").IsSuccess());
        Assert.Equal("Neo", ((HSPMyProfile)cb.Last("OnMyProfileLoad")[0]).GetNickname());

        HSPProfile.LoadProfiles(new List<long> { 1002, 2001 }, cb.As<HSPProfile.HSPLoadProfilesCB>());
        Answers();
        HSPProfile anna = ((List<HSPProfile>)cb.Last("OnProfilesLoad")[0]).Single();
        Assert.Equal("Anna", anna.GetNickname());
        Assert.Null(anna.GetDetailedProfile());
        anna.LoadDetailedProfile(cb.As<HSPProfile.HSPLoadDetailedProfileCB>());
        Answers();
        Assert.Equal(new List<int> { 10170 }, ((HSPDetailedProfile)cb.Last("OnDetailedProfileLoad")[0]).GetPlayedGameNoList());
    }

    [Fact]
    public void ARankingQueryReturnsTheReportedScoreAmongTheFriends()
    {
        HSPRanking.ReportRankingScore(1000, 1, "", cb.As<HSPRanking.HSPReportRankingCB>());
        HSPRanking.LoadRanking(10170, 1, cb.As<HSPRanking.HSPLoadRankingCB>());
        Answers();
        HSPRanking ranking = (HSPRanking)cb.Last("OnRankingLoad")[0];
        Assert.True(ranking.GetResetTime() > DateTime.UtcNow);
        ranking.QueryScoresByScope(HSPRanking.HSPRankingScope.FRIENDS, HSPRanking.HSPRankingPeriod.WEEK, 1, 50, cb.As<HSPRanking.HSPQueryScoresByScopeCB>());
        Answers();
        HSPScore me = (HSPScore)cb.Last("OnScoresReceive")[0];
        List<HSPScore> scores = (List<HSPScore>)cb.Last("OnScoresReceive")[1];
        Assert.Equal((1000.0, 2), (me.GetScore(), me.GetGrade()));
        Assert.Equal(new long[] { 1002, 1001, 1003 }, scores.Select(s => s.GetMemberNo()));
        // Last week: no report of mine, Ben was first.
        ranking.QueryPreviousScoresByScope(HSPRanking.HSPRankingScope.FRIENDS, HSPRanking.HSPRankingPeriod.WEEK, 1, 3, cb.As<HSPRanking.HSPQueryScoresByScopeCB>());
        Answers();
        Assert.Equal(0, ((HSPScore)cb.Last("OnScoresReceive")[0]).GetGrade());
        Assert.Equal(1003, ((List<HSPScore>)cb.Last("OnScoresReceive")[1])[0].GetMemberNo());
    }

    [Fact]
    public void MessagesPacketsAndPushesSentToThePlayerReachHisListeners()
    {
        HSPMessage.AddMessageReceiveListener(cb.As<HSPMessage.HSPReceiveMessageListener>());
        HSPMessage.AddPacketReceiveListener(cb.As<HSPMessage.HSPReceivePacketListener>());
        HSPMessage.AddPushNotificationReceiveListener(cb.As<HSPMessage.HSPReceivePushNotificationListener>());
        HSPMessage.SendTextMessage(1001, "hello", cb.As<HSPMessage.HSPSendTextMessageCB>());
        HSPMessage.SendPacket(1001, 7, new byte[] { 1, 2 }, cb.As<HSPMessage.HSPSendPacketCB>());
        HSPMessage.SendPushNotification(1001, "come back", new Dictionary<string, string>(), cb.As<HSPMessage.HSPSendPushNotificationCB>());
        Answers();
        Assert.Equal("hello", ((HSPMessage)cb.Last("OnMessageReceive")[0]).GetContent());
        Assert.Equal(new object[] { 10170, 7, 1001L, new byte[] { 1, 2 } }, cb.Last("OnPacketReceive"));
        Assert.Equal("come back", cb.Last("OnPushNotificationReceive")[2]);
        Assert.True(cb.Result("OnPushNotificationSend").IsSuccess());
        HSPMessage.LoadMessagesFromMessageNo(0, 10, cb.As<HSPMessage.HSPLoadMessagesCB>());
        Answers();
        Assert.Equal(1001, ((List<HSPMessage>)cb.Last("OnMessagesLoad")[0]).Single().GetSenderMemberNo());
    }

    [Fact]
    public void APurchaseStaysUnpaidAndDeliversNothingUnlessTheTestPays()
    {
        Assert.True(HSPPayment.Purchase("a_10170_g_0001", cb.As<HSPPayment.HSPPurchaseCB>()));
        HSPItemDelivery.RequestItemDelivery(cb.As<HSPItemDelivery.HSPRequestItemDeliveryCB>());
        Answers();
        Assert.False(cb.Result("OnPurchase").IsSuccess());
        Assert.Empty((List<HSPItemDelivery.HSPItemInfo>)cb.Last("OnRequestItemDelivery")[2]);

        HSPUnityPluginActivity.PaymentApproved = true;
        HSPPayment.Purchase("a_10170_g_0001", cb.As<HSPPayment.HSPPurchaseCB>());
        HSPItemDelivery.RequestItemDelivery(cb.As<HSPItemDelivery.HSPRequestItemDeliveryCB>());
        Answers();
        Assert.True(cb.Result("OnPurchase").IsSuccess());
        HSPItemDelivery.HSPItemInfo item = ((List<HSPItemDelivery.HSPItemInfo>)cb.Last("OnRequestItemDelivery")[2]).Single();
        Assert.Equal(("10000Cherry", 1), (item.GetItemId(), item.GetQuantity()));
        HSPItemDelivery.FinishItemDelivery((long)cb.Last("OnRequestItemDelivery")[1], new List<long> { item.GetItemSequence() });
        HSPItemDelivery.RequestItemDelivery(cb.As<HSPItemDelivery.HSPRequestItemDeliveryCB>());
        Answers();
        Assert.Empty((List<HSPItemDelivery.HSPItemInfo>)cb.Last("OnRequestItemDelivery")[2]);
    }

    [Fact]
    public void AProposedGameMateIsRelatedAndReceivedProposalsAnswer()
    {
        HSPGameMate.Propose(1002, cb.As<HSPGameMate.HSPProposeGameMateCB>());
        HSPGameMate.QueryRelation(1002, cb.As<HSPGameMate.HSPQueryRelationCB>());
        HSPGameMate.QueryReceivedProposals(cb.As<HSPGameMate.HSPQueryReceivedGameMateProposalsCB>());
        HSPGameMate.Accept(1003, cb.As<HSPGameMate.HSPAcceptGameMateCB>());
        Answers();
        Assert.Equal(HSPGameMate.HSPGameMateRelationType.HSP_GAMEMATETYPE_SENT_PROPOSAL, cb.Last("OnRelationReceive")[0]);
        Assert.Empty((List<long>)cb.Last("OnReceivedGameMateProposalsReceive")[0]);
        Assert.False(cb.Result("OnGameMateAccept").IsSuccess());
    }

    [Fact]
    public void GamesAndGameLogsKnowThisGame()
    {
        Core.Login(true, null);
        HSPGame.LoadGames(0, 10, cb.As<HSPGame.HSPLoadGamesCB>());
        HSPGame.LoadGames(new List<int> { 10170, 5 }, cb.As<HSPGame.HSPLoadGamesCB>());
        HSPGameLog.LoadGameLogs(new List<int> { 10170 }, 1001, cb.As<HSPGameLog.HSPLoadGameLogsCB>());
        Answers();
        Assert.All(cb.Got.Where(p => p.Key == "OnGamesLoad"), p => Assert.Equal("EVVETIA", ((List<HSPGame>)p.Value[0]).Single().GetGameID()));
        Assert.Equal(10170, ((List<HSPGameLog>)cb.Last("OnGameLogsLoad")[0]).Single().GetGameNo());
    }

    [Fact]
    public void SocialFollowsAndPostsOnlyAfterALogin()
    {
        HSPSocial.FollowMembers(new List<long> { 1002 }, cb.As<HSPSocial.HSPFollowMembersCB>());
        HSPSocial.QueryFollowingMembersPlayedGame(10170, 0, 10, cb.As<HSPSocial.HSPQueryFollowingMembersPlayedGameCB>());
        HSPFacebook.UploadImage(false, "look", "a.png", cb.As<HSPFacebook.HSPFacebookUploadImageCB>());
        Answers();
        Assert.Equal(new List<long> { 1002 }, cb.Last("OnMembersReceive")[0]);
        Assert.False(cb.Result("OnImageUpload").IsSuccess());
        HSPFacebook.Login(false, cb.As<HSPFacebook.HSPFacebookLoginCB>());
        HSPFacebook.UploadImage(false, "look", "a.png", cb.As<HSPFacebook.HSPFacebookUploadImageCB>());
        HSPTwitter.FeedImage(true, "tweet", "a.png", cb.As<HSPTwitter.HSPTwitterFeedImageCB>());
        Answers();
        Assert.True(cb.Result("OnImageUpload").IsSuccess());
        Assert.True(cb.Result("OnFeed").IsSuccess());
        Assert.Contains(HSPUnityPluginActivity.SentMessages, m => (string)m.GetValueOrDefault("Twitter") == "tweet");
    }

    [Fact]
    public void LineFriendsComeWithTheirMidAndNameAndAppLinksAreSent()
    {
        HSPLine.QueryLineFriends(0, 50, cb.As<HSPLine.HSPQueryLineFriendsCB>());
        HSPLine.QueryMids(new List<long> { 1003 }, cb.As<HSPLine.HSPQueryMidsCB>());
        HSPLine.SendAppLinkMessageWithMid(new List<string> { "u2001" }, "join", "", "sub", "alt", "", "", "", cb.As<HSPLine.HSPSendAppLinkMessageCB>());
        Answers();
        List<HSPLine.HSPLineProfile> friends = (List<HSPLine.HSPLineProfile>)cb.Last("OnFriendsReceive")[0];
        Assert.Equal(new[] { "u1002", "u1003", "u2001" }, friends.Select(f => f.GetMid()));
        Assert.Equal(new[] { "Anna", "Ben", "Chika" }, friends.Select(f => f.GetDisplayName()));
        Assert.Equal(-1, friends[2].GetMemberNo());
        Assert.Equal("u1003", ((Dictionary<long, string>)cb.Last("OnMidsReceive")[0])[1003]);
        Assert.True(cb.Result("OnMessageSend").IsSuccess());
        Assert.Equal(new[] { "u2001" }, HSPUnityPluginActivity.SentMessages.Single()["Receivers"]);
    }

    [Fact]
    public void AUiUriIsLaunchedWithItsParametersAndClosed()
    {
        HSPUiLauncher.GetInstance().addUiEventListener(cb.As<HSPUiLauncher.HSPUiEventListener>());
        HSPUiUri uri = HSPUiFactory.GetUiUri("webview");
        uri.SetParameter("weburl", "help.html");
        Assert.True(uri.ContainsParameter("weburl"));
        Assert.True(HSPUiLauncher.GetInstance().Launch(uri));
        Assert.Equal("help.html", HSPUiLauncher.GetInstance().GetCurrentView().GetParameter("weburl"));
        HSPUiLauncher.GetInstance().CloseAllView();
        Answers();
        Assert.Equal(new[] { "OnShow", "OnClose" }, cb.Got.Select(p => p.Key));
        Assert.False(HSPUiLauncher.GetInstance().IsShow());
    }

    [Fact]
    public void ConfigurationKeepsWhatIsSetAndServicePropertiesLoad()
    {
        HSPConfiguration.GetInstance().SetLocale("ja_JP");
        HSPConfiguration.GetInstance().SetTimeoutHTTP(3000);
        Assert.Equal(("ja_JP", 3000L), (HSPConfiguration.GetInstance().GetLocale(), HSPConfiguration.GetInstance().GetTimeoutHTTP()));
        Core.GetServiceProperties().LoadServiceProperties(cb.As<HSPServiceProperties.HSPLoadServicePropertiesCB>());
        Answers();
        Assert.True(cb.Result("OnServicePropertiesLoad").IsSuccess());
    }

    [Fact]
    public void PromotionsAchievementsBipAndTheDeviceChecksAnswer()
    {
        HSPCGP.CheckPromotion(cb.As<HSPCGP.HSPCheckPromotionCB>());
        HSPAchievement.ReportAchievement("first-clear", cb.As<HSPAchievement.HSPReportAchievementCB>());
        HSPAchievement.LoadAchievements(10170, 1001, cb.As<HSPAchievement.HSPLoadAchievementsCB>());
        HSPBip.ReportInflowStep(2, cb.As<HSPBip.HSPReportInflowStepCB>());
        HSPUtil.CheckCheating(cb.As<HSPUtil.HSPCheckCheatingCB>());
        HSPUtil.CheckCrackedDevice(cb.As<HSPUtil.HSPCheckCrackedDeviceCB>());
        Answers();
        Assert.Equal(HSPCGP.HSPPromotionState.HSP_CGP_NONE, cb.Last("OnCheckPromotion")[0]);
        Assert.Null(HSPCGP.GetPromotionInfo());
        Assert.Equal("first-clear", ((List<HSPAchievement>)cb.Last("OnAchievementsLoad")[0]).Single().GetAchievementID());
        Assert.True(cb.Result("OnInflowStepReport").IsSuccess());
        Assert.Equal(false, cb.Last("OnCheatingCheck")[0]);
        Assert.True(cb.Result("OnCrackedDeviceCheck").IsSuccess());
        Assert.Equal(false, cb.Last("OnCrackedDeviceCheck")[0]);
    }

    [Fact]
    public void SystemFontRendererHandsItsTextToTheActivity()
    {
        SystemFontRenderer text = new GameObject("name").AddComponent<SystemFontRenderer>();
        text.text = "Anna";
        Engine.Frame();
        Assert.Equal(new[] { "Anna" }, UnityPlayer.currentActivity.textEntries.Values);
        text.text = "Ben";
        Engine.Frame();
        Assert.Equal(new[] { "Ben" }, UnityPlayer.currentActivity.textEntries.Values);
        UnityEngine.Object.DestroyImmediate(text.gameObject);
        Assert.Empty(UnityPlayer.currentActivity.textEntries);
    }
}
