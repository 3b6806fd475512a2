/*
 * Wraps a number that identifies a UI URI whose data lives behind static HSPUnityPluginController
 * functions. Each instance method logs its name, forwards mUiUriNum (plus any key or value) to the
 * matching hsp_uiUri_ call and returns that result unchanged. Nothing is cached here, so every
 * read goes through the controller. When the garbage collector finalizes an instance, its number
 * is appended to the controller's static release list. Three nested classes supply string
 * constants for action names, parameter keys and parameter values to use with these methods.
 */
using UnityEngine;

public class HSPUiUri
{
    /// <summary>
    /// Identifier passed to every controller call; being public, changing it retargets all later
    /// calls and also the number queued when the object is finalized.
    /// </summary>
    public int mUiUriNum;

    /// <summary>
    /// Only stores the given number; no controller call is made here, so any number is accepted
    /// without a check.
    /// </summary>
    public HSPUiUri (int uiUriNum)
    {
        HSPUnityPlugin.Log ("[HSPUiUri] HSPUiUri : " + uiUriNum);
        mUiUriNum = uiUriNum;
    }

    /// <summary>
    /// Runs at an unspecified time after the object becomes unreachable, on the runtime's finalizer
    /// thread, so the number reaches sReleaseObjectList only then; holding a reference to the
    /// object delays it.
    /// </summary>
    ~HSPUiUri ()
    {
        HSPUnityPlugin.Log ("[HSPUiUri] ~HSPUiUri : " + mUiUriNum);
        HSPUnityPluginController.sReleaseObjectList.Add (mUiUriNum);
    }

    /// <summary>
    /// Overrides object.ToString, so concatenating or interpolating an HSPUiUri yields the
    /// controller's text for this number, and it logs on each such use.
    /// </summary>
    public override string ToString ()
    {
        HSPUnityPlugin.Log ("[HSPUiUri] ToString");
        return HSPUnityPluginController.hsp_uiUri_toString (mUiUriNum);
    }

    public string GetAction ()
    {
        HSPUnityPlugin.Log ("[HSPUiUri] GetAction");
        return HSPUnityPluginController.hsp_uiUri_getAction (mUiUriNum);
    }

    public bool ContainsParameter (string key)
    {
        HSPUnityPlugin.Log ("[HSPUiUri] ContainsParameter");
        return HSPUnityPluginController.hsp_uiUri_containsParameter (mUiUriNum, key);
    }

    public string GetParameter (string key)
    {
        HSPUnityPlugin.Log ("[HSPUiUri] GetParameter");
        return HSPUnityPluginController.hsp_uiUri_getParameter (mUiUriNum, key);
    }

    /// <summary>
    /// Returns nothing, so the caller gets no sign of whether the key was accepted; values from
    /// HSPUiUriParameterValue are plain strings such as "true" or "portrait".
    /// </summary>
    public void SetParameter (string key, string val)
    {
        HSPUnityPlugin.Log ("[HSPUiUri] SetParameter");
        HSPUnityPluginController.hsp_uiUri_setParameter (mUiUriNum, key, val);
    }

    /// <summary>
    /// Action names are dot-separated paths, for example "profile.myprofile.setting.nickname" sits
    /// under "profile.myprofile"; GAMEPLUS and WEBVIEW are single segments, and these are the
    /// strings to compare with GetAction's result.
    /// </summary>
    public class HSPUiUriAction
    {
        public const string PROFILE_MYPROFILE = "profile.myprofile";
        public const string PROFILE_USERPROFILE = "profile.userprofile";
        public const string PROFILE_MYPROFILE_DETAIL = "profile.myprofile.detail";
        public const string PROFILE_USERPROFILE_DETAIL = "profile.userprofile.detail";
        public const string PROFILE_MYPROFILE_SETTING_NICKNAME = "profile.myprofile.setting.nickname";
        public const string PROFILE_MYPROFILE_SETTING_TODAYWORDS = "profile.myprofile.setting.todaywords";
        public const string PROFILE_MYPROFILE_SETTING_PRIVACY = "profile.myprofile.setting.privacy";
        public const string PROFILE_MYPROFILE_ACCOUNTINFO = "profile.myprofile.accountinfo";
        public const string PROFILE_MYPROFILE_ACCOUNTINFO_RESET = "profile.myprofile.accountinfo.reset";
        public const string PROFILE_MYPROFILE_AGREEMENT_USECONTACTS = "profile.myprofile.agreement.usecontacts";
        public const string ACHIEVEMENT_LIST = "achievement.list";
        public const string ACHIEVEMENT_VS = "achievement.vs";
        public const string RANKING_LIST = "ranking.list";
        public const string RANKING_VS = "ranking.vs";
        public const string RANKING_DETAIL = "ranking.detail";
        public const string PROFILE_RECENTPLAYEDGAMELIST = "profile.recentplayedgamelist";
        public const string SOCIAL_FOLLOWINGLIST = "social.followinglist";
        public const string SOCIAL_BLOCKINGLIST = "social.blockinglist";
        public const string SOCIAL_FOLLOW = "social.follow";
        public const string SOCIAL_BLOCK = "social.block";
        public const string MESSAGE_LIST = "message.list";
        public const string GAMEPLUS = "gameplus";
        public const string SUPPORTS_CSCENTER = "supports.cscenter";
        public const string SUPPORTS_NOTICE = "supports.notice";
        public const string SUPPORTS_FAQ = "supports.faq";
        public const string SUPPORTS_TERMS_PRIVACY = "supports.terms.privacy";
        public const string SUPPORTS_TERMS_USE = "supports.terms.use";
        public const string SUPPORTS_TERMS_DRAMETOR = "supports.terms.drametor";
        public const string SUPPORTS_TERMS_PUNISH = "supports.terms.punish";
        public const string WEBVIEW = "webview";
    }
    /// <summary>
    /// Keys for GetParameter, SetParameter and ContainsParameter, passed as plain strings; some
    /// begin with an underscore and others do not, and the underscore is part of the key text.
    /// </summary>
    public class HSPUiUriParameterKey
    {
        public const string TOPBAR_SHOW = "_topbarShow";
        public const string GNB_SHOW = "_gnbShow";
        public const string TITLE = "_title";
        public const string ORIENTATION = "_orientation";
        public const string MEMBER_NO = "memberNo";
        public const string OWNER_MEMBER_NO = "ownermemberNo";
        public const string OPPONENT_MEMBER_NO = "opponentmemberNo";
        public const string GAME_NO = "gameNo";
        public const string RANKING_FACTOR = "rankingFactor";
        public const string IMAGE_URL = "imageUrl";
        public const string PHONE_NO = "phoneNo";
        public const string EMAIL_ADDRESS = "email";

        public const string BACK_BUTTON = "_backbutton";
        public const string HISTORY = "_history";
        public const string USE_WEB_CLIENT = "_usewebclient";
        public const string WEB_URL = "weburl";
        public const string DRAMETOR_ID = "drametorId";
    }
    /// <summary>
    /// Values are passed as text, so booleans go in as "true" or "false", and orientation takes one
    /// of the three listed words.
    /// </summary>
    public class HSPUiUriParameterValue
    {
        public const string TRUE = "true";
        public const string FALSE = "false";
        public const string ORIENTATION_PORTRAIT = "portrait";
        public const string ORIENTATION_LANDSCAPE = "landscape";
        public const string ORIENTATION_BOTH = "both";
    }
}
