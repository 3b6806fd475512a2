// Stand-in for the native side of the HSP platform (Java class com.drametor.hsp.unityPlugin.HSPUnityPluginActivity)
// and the platform's servers, which can't be had here. Every hsp_* call that 003_CS makes exists with its name and
// argument types. Native objects are integer handles in a table. A call that takes a handlerNum is answered on the
// controller's GameObject with the "$" string its parser reads. Plain answers: success; the members it knows come
// from the settings file (platform.json); otherwise empty lists. It keeps what it is handed and answers from it.
// Payment answers unpaid unless a test sets PaymentApproved; the cheat and cracked-device checks find nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using UnityEngine;
using com.unity3d.player;

namespace com.drametor.hsp.unityPlugin
{
    public class PlatformFriend
    {
        public string mid { get; set; }
        public string displayName { get; set; }
        public long memberNo { get; set; } = -1;
        // No score that week: left out of that week's ranking.
        public double? weeklyScore { get; set; }
        public double? lastWeekScore { get; set; }
    }

    public class PlatformSettings
    {
        public long memberNo { get; set; } = 1;
        public string nickname { get; set; } = "";
        // LINE refuses the app-link messages.
        public bool lineRefuses { get; set; }
        public List<PlatformFriend> friends { get; set; } = new List<PlatformFriend>();
        // The store's catalog: the item a product delivers.
        public Dictionary<string, string> products { get; set; } = new Dictionary<string, string>();
    }

    public static class HSPUnityPluginActivity
    {
        const string DateFormat = "yyyyMMddHHmmss";
        const int PaymentFailed = 524309;   // HSP_RESULT_CODE_PAYMENT_APPSTORE_PAYMENT_FAILED

        // The settings file: the player and the LINE friends. A run or a test points at its own.
        public static string SettingsPath = Environment.GetEnvironmentVariable("HSP_SETTINGS") ?? Path.Combine(AppContext.BaseDirectory, "platform.json");
        public static PlatformSettings Settings;
        // Only a test's own call sets this: then a purchase is paid and its item waits for delivery.
        public static bool PaymentApproved;
        // Set by a test: the platform's servers can't be reached, so a login times out.
        public static bool Unreachable;
        // LINE refuses the app-link messages: from the settings, or set by a test.
        public static bool LineRefuses;

        // What the platform was handed.
        public static readonly List<string> Calls = new List<string>();
        public static readonly List<Dictionary<string, object>> SentMessages = new List<Dictionary<string, object>>();

        static readonly Dictionary<int, Dictionary<string, object>> objects = new Dictionary<int, Dictionary<string, object>>();
        // Handles are never reused, even across resets: an old object's finalizer may still release its number.
        static int nextObject;
        static string callbackObject;
        static int gameNo, state;
        static string gameId = "", gameVersion = "";
        static bool lineAuthorized, facebookLoggedIn, twitterLoggedIn;
        static int currentView = -1;
        static long nextMessageNo, nextTransactionId, nextItemSequence;
        static Dictionary<string, object> me;
        static readonly Dictionary<string, string> configuration = new Dictionary<string, string>();
        static readonly Dictionary<int, double> myScores = new Dictionary<int, double>();
        static readonly List<Dictionary<string, object>> messages = new List<Dictionary<string, object>>();
        static readonly List<Dictionary<string, object>> pendingItems = new List<Dictionary<string, object>>();
        static readonly HashSet<long> sentProposals = new HashSet<long>(), gameMates = new HashSet<long>();
        static readonly HashSet<long> following = new HashSet<long>(), blocking = new HashSet<long>();
        static readonly List<string> achieved = new List<string>();

        static HSPUnityPluginActivity()
        {
            Engine.Resetting += Reset;
            Reset();
        }

        public static void Reset()
        {
            Settings = File.Exists(SettingsPath) ? JsonSerializer.Deserialize<PlatformSettings>(File.ReadAllText(SettingsPath)) : new PlatformSettings();
            LineRefuses = Settings.lineRefuses;
            PaymentApproved = Unreachable = lineAuthorized = facebookLoggedIn = twitterLoggedIn = false;
            Calls.Clear(); SentMessages.Clear(); objects.Clear(); configuration.Clear(); myScores.Clear(); messages.Clear();
            pendingItems.Clear(); sentProposals.Clear(); gameMates.Clear(); following.Clear(); blocking.Clear(); achieved.Clear();
            state = 0; currentView = -1; callbackObject = null;
            nextMessageNo = nextTransactionId = nextItemSequence = 1;
            me = null;
        }

        // ---- plumbing -------------------------------------------------------------------------------------------

        static int New(Dictionary<string, object> record)
        {
            objects[nextObject] = record;
            return nextObject++;
        }
        static Dictionary<string, object> Record(params object[] keyValues)
        {
            Dictionary<string, object> r = new Dictionary<string, object>();
            for (int i = 0; i < keyValues.Length; i += 2) r[(string)keyValues[i]] = keyValues[i + 1];
            return r;
        }
        static T Get<T>(int num, string key)
        {
            Dictionary<string, object> r;
            object v;
            if (objects.TryGetValue(num, out r) && r.TryGetValue(key, out v) && v is T) return (T)v;
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }
        static string Describe(int num)
        {
            Dictionary<string, object> r;
            return objects.TryGetValue(num, out r) ? "{" + string.Join(", ", r.Select(p => p.Key + "=" + p.Value)) + "}" : "{}";
        }
        static string Date(DateTime d) { return d.ToString(DateFormat, CultureInfo.InvariantCulture); }

        static int Result(int code = 0, string detail = "")
        {
            return New(Record("Code", code, "Detail", detail, "Domain", code == 0 ? "" : "HSPSERVICE"));
        }
        static int Success() { return Result(); }

        // Formats the fields as the controller's readers take them and sends them to its GameObject.
        static void Answer(string method, params object[] fields)
        {
            StringBuilder text = new StringBuilder();
            foreach (object f in fields) Append(text, f);
            UnityPlayer.UnitySendMessage(callbackObject, method, text.ToString());
        }
        static void Append(StringBuilder text, object f)
        {
            if (f is string) text.Append(((string)f).Length).Append('$').Append((string)f).Append('$');
            else if (f is bool) text.Append((bool)f ? "true" : "false").Append('$');
            else if (f is double) text.Append(((double)f).ToString("R", CultureInfo.InvariantCulture)).Append('$');
            else if (f is System.Collections.IEnumerable)
            {
                object[] items = ((System.Collections.IEnumerable)f).Cast<object>().ToArray();
                text.Append(items.Length).Append('$');
                foreach (object item in items)
                    if (item is object[]) foreach (object part in (object[])item) Append(text, part);
                    else Append(text, item);
            }
            else text.Append(Convert.ToString(f, CultureInfo.InvariantCulture)).Append('$');
        }
        static void Done(string method, int handlerNum) { Answer(method, handlerNum, Success()); }
        static void Note(string call) { Calls.Add(call); }

        // ---- members --------------------------------------------------------------------------------------------

        static Dictionary<string, object> Me
        {
            get
            {
                if (me == null)
                    me = Record("MemberNo", Settings.memberNo, "Nickname", Settings.nickname, "Valid", true, "OnlineExposed", true,
                        "LastLoginDate", Date(DateTime.MinValue), "RecentPlayedGameNo", gameNo, "DrametorID", "", "UseAddressBook", false,
                        "PhoneNo", "", "TodayWords", "", "Gender", 0, "Age", 0, "AgeExposed", false, "GenderExposed", false,
                        "GameUserData", "", "BirthDate", 0);
                return me;
            }
        }
        static Dictionary<string, object> Profile(long memberNo)
        {
            if (memberNo == Settings.memberNo) return Me;
            PlatformFriend f = Settings.friends.FirstOrDefault(x => x.memberNo == memberNo && memberNo >= 0);
            if (f == null) return null;
            return Record("MemberNo", f.memberNo, "Nickname", f.displayName, "Valid", true, "OnlineExposed", false,
                "LastLoginDate", Date(DateTime.MinValue), "RecentPlayedGameNo", gameNo, "GameUserData", "");
        }
        static IEnumerable<long> Players() { return Settings.friends.Where(f => f.memberNo >= 0).Select(f => f.memberNo); }
        static long[] Page(IEnumerable<long> members, int index, int count) { return members.Skip(index).Take(count).ToArray(); }

        // ---- global ---------------------------------------------------------------------------------------------

        public static void hsp_global_releaseObject(int objectNum) { objects.Remove(objectNum); }
        public static void hsp_test_resetAccount() { me = null; myScores.Clear(); }

        // ---- core -----------------------------------------------------------------------------------------------

        public static bool hsp_core_createInstance(int gameNo, string gameId, string gameVersion, string cbGameObject)
        {
            HSPUnityPluginActivity.gameNo = gameNo;
            HSPUnityPluginActivity.gameId = gameId;
            HSPUnityPluginActivity.gameVersion = gameVersion;
            callbackObject = cbGameObject;
            return true;
        }
        public static int hsp_core_getServiceProperties() { return 0; }
        public static int hsp_core_getGameNo() { return gameNo; }
        public static string hsp_core_getGameID() { return gameId; }
        public static string hsp_core_getGameVersion() { return gameVersion; }
        public static string hsp_core_getTicket() { return ""; }
        public static int hsp_core_getState() { return state; }
        public static long hsp_core_getMemberNo() { return state == 1 ? Settings.memberNo : 0; }

        public static void hsp_core_login(bool manualLogin, int handlerNum)
        {
            Note("login");
            Answer("hsp_core_addBeforeLoginListener_onBeforeLogin");
            if (Unreachable) { Answer("hsp_core_login_onLogin", handlerNum, Result(4098, "timeout"), false); return; }
            state = 1;
            Me["LastLoginDate"] = Date(DateTime.UtcNow);
            Answer("hsp_core_login_onLogin", handlerNum, Success(), true);
            Answer("hsp_core_addAfterLoginListener_onAfterLogin");
        }
        public static void hsp_core_logout(int handlerNum)
        {
            Answer("hsp_core_addBeforeLogoutListener_onBeforeLogout");
            state = 2;
            Done("hsp_core_logout_onLogout", handlerNum);
            Answer("hsp_core_addAfterLogoutListener_onAfterLogout");
        }
        public static void hsp_core_suspend(int handlerNum) { Done("hsp_core_suspend_onSuspend", handlerNum); }
        public static void hsp_core_resetAccount(int handlerNum)
        {
            Answer("hsp_core_addBeforeResetAccountListener_onBeforeResetAccount");
            hsp_test_resetAccount();
            lineAuthorized = false;
            Done("hsp_core_resetAccount_onAccountReset", handlerNum);
            Answer("hsp_core_addAfterResetAccountListener_onAfterResetAccount");
        }
        // Links the LINE account to the member.
        public static void hsp_core_requestMappingToAccount(int handlerNum)
        {
            lineAuthorized = true;
            Done("hsp_core_requestMappingToAccount_onIdpIDMap", handlerNum);
        }
        public static void hsp_core_requestServerUTC(int handlerNum)
        {
            Answer("hsp_core_requestServerUTC_onServerUTCReceive", handlerNum, Date(DateTime.UtcNow), Success());
        }

        // ---- configuration --------------------------------------------------------------------------------------

        static string Config(string key, string fallback) { string v; return configuration.TryGetValue(key, out v) ? v : fallback; }
        static void SetConfig(string key, object value) { configuration[key] = Convert.ToString(value, CultureInfo.InvariantCulture); }
        public static bool hsp_configuration_isEnforcedDeviceLogin() { return Config("EnforcedDeviceLogin", "False") == "True"; }
        public static bool hsp_configuration_isRealLaunchingZone() { return Config("LaunchingZone", "REAL") == "REAL"; }
        public static long hsp_configuration_getHeartBeatTimeInterval() { return long.Parse(Config("HeartBeatTimeInterval", "0")); }
        public static string hsp_configuration_getConfigurationItem(string key) { return Config("item:" + key, ""); }
        public static string hsp_configuration_getLaunchingZone() { return Config("LaunchingZone", "REAL"); }
        public static string hsp_configuration_getAddressLaunching() { return Config("AddressLaunching", ""); }
        public static long hsp_configuration_getLncRefreshTimeInterval() { return long.Parse(Config("LncRefreshTimeInterval", "0")); }
        public static string hsp_configuration_getDebugLevel() { return Config("DebugLevel", ""); }
        public static string hsp_configuration_getLocale() { return Config("Locale", CultureInfo.CurrentCulture.Name); }
        public static string hsp_configuration_getMarketCode() { return Config("MarketCode", ""); }
        public static long hsp_configuration_getTimeoutTCP() { return long.Parse(Config("TimeoutTCP", "0")); }
        public static long hsp_configuration_getTimeoutHTTP() { return long.Parse(Config("TimeoutHTTP", "0")); }
        public static bool hsp_configuration_isShowUiWelcomeMessage() { return Config("ShowUiWelcomeMessage", "False") == "True"; }
        public static bool hsp_configuration_isShowUiVersionCheck() { return Config("ShowUiVersionCheck", "False") == "True"; }
        public static bool hsp_configuration_isShowUiMaintenance() { return Config("ShowUiMaintenance", "False") == "True"; }
        public static bool hsp_configuration_isUsePush() { return Config("UsePush", "False") == "True"; }
        public static bool hsp_configuration_isResendFailedData() { return Config("ResendFailedData", "False") == "True"; }
        public static void hsp_configuration_setEnforcedDeviceLogin(bool enforcedDeviceLogin) { SetConfig("EnforcedDeviceLogin", enforcedDeviceLogin); }
        public static void hsp_configuration_setHeartBeatTimeInterval(long time) { SetConfig("HeartBeatTimeInterval", time); }
        public static void hsp_configuration_setConfigurationItem(string key, string val) { SetConfig("item:" + key, val); }
        public static void hsp_configuration_setLaunchingZone(string launchingZone) { SetConfig("LaunchingZone", launchingZone); }
        public static void hsp_configuration_setAddressLaunching(string addressLaunching) { SetConfig("AddressLaunching", addressLaunching); }
        public static void hsp_configuration_setLncRefreshTimeInterval(long lncRefreshTimeInterval) { SetConfig("LncRefreshTimeInterval", lncRefreshTimeInterval); }
        public static void hsp_configuration_setDebugLevel(string debugLevel) { SetConfig("DebugLevel", debugLevel); }
        public static void hsp_configuration_setLocale(string locale) { SetConfig("Locale", locale); }
        public static void hsp_configuration_setMarketCode(string marketCode) { SetConfig("MarketCode", marketCode); }
        public static void hsp_configuration_setStoreId(string storeId) { SetConfig("StoreId", storeId); }
        public static void hsp_configuration_setTimeoutTCP(long timeoutTCP) { SetConfig("TimeoutTCP", timeoutTCP); }
        public static void hsp_configuration_setTimeoutHTTP(long timeoutHTTP) { SetConfig("TimeoutHTTP", timeoutHTTP); }
        public static void hsp_configuration_setUiWelcomeMessage(bool isShowUiWelcomeMessage) { SetConfig("ShowUiWelcomeMessage", isShowUiWelcomeMessage); }
        public static void hsp_configuration_setShowUiVersionCheck(bool isShowUiVersionCheck) { SetConfig("ShowUiVersionCheck", isShowUiVersionCheck); }
        public static void hsp_configuration_setShowUiMaintenance(bool isShowUiMaintenance) { SetConfig("ShowUiMaintenance", isShowUiMaintenance); }
        public static void hsp_configuration_setUsePush(bool isUsePush) { SetConfig("UsePush", isUsePush); }
        public static void hsp_configuration_setResendFailedData(bool isResendFailedData) { SetConfig("ResendFailedData", isResendFailedData); }

        // ---- service properties (no servers: addresses and pages are empty) -------------------------------------

        public static void hsp_serviceProperties_loadServiceProperties(int handlerNum) { Done("hsp_serviceProperties_loadServiceProperties_onServicePropertiesLoad", handlerNum); }
        public static string hsp_serviceProperties_getWebURL(string webName) { return ""; }
        public static string hsp_serviceProperties_getServerAddress(string serverName) { return ""; }
        public static int hsp_serviceProperties_getLaunchingState() { return 0; }
        public static int hsp_serviceProperties_getMaxRankingSize() { return 100; }

        // ---- result ---------------------------------------------------------------------------------------------

        public static string hsp_result_toString(int resultNum) { return Describe(resultNum); }
        public static string hsp_result_getDomain(int resultNum) { return Get<string>(resultNum, "Domain"); }
        public static int hsp_result_getCode(int resultNum) { return Get<int>(resultNum, "Code"); }
        public static string hsp_result_getDetail(int resultNum) { return Get<string>(resultNum, "Detail"); }
        public static bool hsp_result_isSuccess(int resultNum) { return objects.ContainsKey(resultNum) && Get<int>(resultNum, "Code") == 0; }
        public static void hsp_result_requestResultPageURL(int resultNum, int handlerNum)
        {
            Answer("hsp_result_requestResultPageURL_onResultPageURLReceive", handlerNum, "", Success());
        }

        // ---- my profile and profiles ----------------------------------------------------------------------------

        public static void hsp_myProfile_loadMyProfile(int handlerNum)
        {
            Answer("hsp_myProfile_loadMyProfile_onMyProfileLoad", handlerNum, New(Me), Success());
        }
        public static string hsp_myProfile_toString(int myProfileNum) { return Describe(myProfileNum); }
        public static string hsp_myProfile_getDrametorID(int myProfileNum) { return Get<string>(myProfileNum, "DrametorID"); }
        public static bool hsp_myProfile_useAddressBook(int myProfileNum) { return Get<bool>(myProfileNum, "UseAddressBook"); }
        public static string hsp_myProfile_getPhoneNo(int myProfileNum) { return Get<string>(myProfileNum, "PhoneNo"); }

        // A change of my profile is kept, answered, and pushed to the change listeners.
        static void Change(string key, object value, string push, int handlerNum, string answer)
        {
            Me[key] = value;
            Answer(answer, handlerNum, Success());
            if (value is string || value is bool || value is int) Answer("hsp_myProfile_addMyProfileChangeListener_onMyProfile" + push + "Change", value);
            else Answer("hsp_myProfile_addMyProfileChangeListener_onMyProfile" + push + "Change");
        }
        public static void hsp_myProfile_reportNickname(int myProfileNum, string nickname, int handlerNum) { Change("Nickname", nickname, "Nickname", handlerNum, "hsp_myProfile_reportNickname_onReport"); }
        public static void hsp_myProfile_reportTodayWords(int myProfileNum, string todayWords, int handlerNum) { Change("TodayWords", todayWords, "TodayWords", handlerNum, "hsp_myProfile_reportTodayWords_onReport"); }
        public static void hsp_myProfile_deleteProfileImage(int myProfileNum, int handlerNum) { Change("Image", null, "Image", handlerNum, "hsp_myProfile_deleteProfileImage_onDelete"); }
        // No SMS can be sent from here: any certification number confirms the phone number asked for.
        public static void hsp_myProfile_requestCertificationNo(int myProfileNum, string phoneNo, int handlerNum)
        {
            Me["PendingPhoneNo"] = phoneNo;
            Done("hsp_myProfile_requestCertificationNo_onReport", handlerNum);
        }
        public static void hsp_myProfile_requestCertificationNo(int myProfileNum, string phoneNo, string email, int handlerNum)
        {
            Me["PendingPhoneNo"] = phoneNo;
            Done("hsp_myProfile_requestCertificationNo_onReport", handlerNum);
        }
        public static void hsp_myProfile_reportPhoneNo(int myProfileNum, int certificationNo, int handlerNum)
        {
            Change("PhoneNo", Me.ContainsKey("PendingPhoneNo") ? Me["PendingPhoneNo"] : "", "PhoneNo", handlerNum, "hsp_myProfile_reportPhoneNo_onReport");
        }
        public static void hsp_myProfile_reportBirthDate(int myProfileNum, int year, int month, int day, int handlerNum)
        {
            Change("BirthDate", year * 100 + month, "BirthDate", handlerNum, "hsp_myProfile_reportBirthDate_onReport");
        }
        public static void hsp_myProfile_reportGender(int myProfileNum, int gender, int handlerNum) { Change("Gender", gender, "Gender", handlerNum, "hsp_myProfile_reportGender_onReport"); }
        public static void hsp_myProfile_reportIdpID(int myProfileNum, int idpCode, string id, int handlerNum)
        {
            Me["IdpID" + idpCode] = id;
            Answer("hsp_myProfile_reportIdpID_onReport", handlerNum, Success());
            Answer("hsp_myProfile_addMyProfileChangeListener_onMyProfileIdpIDChange");
        }
        public static void hsp_myProfile_reportGameUserData(int myProfileNum, string gameUserData, int handlerNum) { Change("GameUserData", gameUserData, "GameUserData", handlerNum, "hsp_myProfile_reportGameUserData_onReport"); }
        public static void hsp_myProfile_confirmToExposeOnline(int myProfileNum, bool confirm, int handlerNum) { Change("OnlineExposed", confirm, "ExposeOnline", handlerNum, "hsp_myProfile_confirmToExposeOnline_onConfirm"); }
        public static void hsp_myProfile_confirmToExposeAge(int myProfileNum, bool confirm, int handlerNum) { Change("AgeExposed", confirm, "ExposeAge", handlerNum, "hsp_myProfile_confirmToExposeAge_onConfirm"); }
        public static void hsp_myProfile_confirmToExposeGender(int myProfileNum, bool confirm, int handlerNum) { Change("GenderExposed", confirm, "ExposeGender", handlerNum, "hsp_myProfile_confirmToExposeGender_onConfirm"); }
        public static void hsp_myProfile_confirmToExposeIdpID(int myProfileNum, int idpCode, bool confirm, int handlerNum)
        {
            Me["IdpIDExposed" + idpCode] = confirm;
            Answer("hsp_myProfile_confirmToExposeIdpID_onConfirm", handlerNum, Success());
            Answer("hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeIdpIDChange");
        }
        public static void hsp_myProfile_confirmToUseAddressbook(int myProfileNum, bool confirm, int handlerNum) { Change("UseAddressBook", confirm, "UseAddressBook", handlerNum, "hsp_myProfile_confirmToUseAddressbook_onConfirm"); }

        public static string hsp_profile_toString(int profileNum) { return Describe(profileNum); }
        public static long hsp_profile_getMemberNo(int profileNum) { return Get<long>(profileNum, "MemberNo"); }
        public static string hsp_profile_getNickname(int profileNum) { return Get<string>(profileNum, "Nickname"); }
        public static bool hsp_profile_isValid(int profileNum) { return Get<bool>(profileNum, "Valid"); }
        public static bool hsp_profile_isOnlineExposed(int profileNum) { return Get<bool>(profileNum, "OnlineExposed"); }
        public static string hsp_profile_getLastLoginDate(int profileNum) { return Get<string>(profileNum, "LastLoginDate"); }
        public static int hsp_profile_getRecentPlayedGameNo(int profileNum) { return Get<int>(profileNum, "RecentPlayedGameNo"); }
        public static int hsp_profile_getDetailedProfile(int profileNum) { return objects.ContainsKey(profileNum) && Get<bool>(profileNum, "Detailed") ? profileNum : -1; }
        // No photo server: the members have no pictures.
        public static string hsp_profile_getProfileImageURL(int profileNum, bool isThumbnail) { return ""; }
        public static void hsp_profile_requestProfileImageUrls(long[] memberNos, bool isThumbnail, int handlerNum)
        {
            Answer("hsp_profile_requestProfileImageUrls_onProfileImageUrlsReceive", handlerNum, memberNos.Select(m => ""), Success());
        }
        public static void hsp_profile_loadProfiles(long[] memberNos, int handlerNum)
        {
            int[] profiles = memberNos.Select(Profile).Where(p => p != null).Select(New).ToArray();
            Answer("hsp_profile_loadProfiles_onProfilesLoad", handlerNum, profiles, Success());
        }
        public static void hsp_profile_loadDetailedProfile(int profileNum, int handlerNum)
        {
            Dictionary<string, object> p = objects.ContainsKey(profileNum) ? objects[profileNum] : null;
            if (p == null) { Answer("hsp_profile_loadDetailedProfile_onDetailedProfileLoad", handlerNum, -1, Result(4099, "no such profile")); return; }
            p["Detailed"] = true;
            Answer("hsp_profile_loadDetailedProfile_onDetailedProfileLoad", handlerNum, profileNum, Success());
        }

        public static string hsp_detailedProfile_toString(int detailedProfileNum) { return Describe(detailedProfileNum); }
        public static bool hsp_detailedProfile_isAdmin(int detailedProfileNum) { return false; }
        public static int hsp_detailedProfile_getRelationTypeFromMe(int detailedProfileNum) { return Relation(Get<long>(detailedProfileNum, "MemberNo")); }
        public static int hsp_detailedProfile_getRelationTypeToMe(int detailedProfileNum) { return Relation(Get<long>(detailedProfileNum, "MemberNo")); }
        public static bool hsp_detailedProfile_isNicknameChanged(int detailedProfileNum) { return false; }
        public static int hsp_detailedProfile_getAge(int detailedProfileNum) { return Get<int>(detailedProfileNum, "Age"); }
        public static int hsp_detailedProfile_getGender(int detailedProfileNum) { return Get<int>(detailedProfileNum, "Gender"); }
        public static string hsp_detailedProfile_getTodayWords(int detailedProfileNum) { return Get<string>(detailedProfileNum, "TodayWords"); }
        public static bool hsp_detailedProfile_isAgeExposed(int detailedProfileNum) { return Get<bool>(detailedProfileNum, "AgeExposed"); }
        public static bool hsp_detailedProfile_isGenderExposed(int detailedProfileNum) { return Get<bool>(detailedProfileNum, "GenderExposed"); }
        public static int hsp_detailedProfile_getPunishmentCount(int detailedProfileNum, int type) { return 0; }
        public static string hsp_detailedProfile_getPunishmentEndDate(int detailedProfileNum, int type) { return Date(DateTime.MinValue); }
        public static bool hsp_detailedProfile_isIdpIDExposed(int detailedProfileNum, int code) { return Get<bool>(detailedProfileNum, "IdpIDExposed" + code); }
        public static string hsp_detailedProfile_getIdpID(int detailedProfileNum, int code) { return Get<string>(detailedProfileNum, "IdpID" + code); }
        public static string hsp_detailedProfile_getPlayedGameNoList(int detailedProfileNum) { return "1$" + gameNo + "$"; }
        public static string hsp_detailedProfile_getGameUserData(int detailedProfileNum) { return Get<string>(detailedProfileNum, "GameUserData"); }

        // ---- ranking --------------------------------------------------------------------------------------------

        // One ranking, factor 1, reset weekly at Monday 00:00 UTC.
        static int NewRanking(int factor)
        {
            DateTime now = DateTime.UtcNow;
            DateTime reset = now.Date.AddDays(((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7);
            if (reset <= now) reset = reset.AddDays(7);
            return New(Record("Factor", factor, "Name", "", "Periods", "1$1$", "Unit", "", "ResetTime", Date(reset)));
        }
        public static void hsp_ranking_loadRankings(int gameNo, int handlerNum)
        {
            Answer("hsp_ranking_loadRankings_onRankingsLoad", handlerNum, new[] { NewRanking(1) }, 0, 1, Success());
        }
        public static void hsp_ranking_loadRanking(int gameNo, int factor, int handlerNum)
        {
            Answer("hsp_ranking_loadRanking_onRankingLoad", handlerNum, NewRanking(factor), Success());
        }
        public static void hsp_ranking_reportRankingScore(double score, int factor, string extraData, int handlerNum)
        {
            double best;
            if (!myScores.TryGetValue(factor, out best) || score > best) myScores[factor] = score;
            Done("hsp_ranking_reportRankingScore_onRankingReport", handlerNum);
        }

        // The friends who play and I, best first, this week or last week.
        static List<KeyValuePair<long, double>> Board(int factor, bool previous)
        {
            List<KeyValuePair<long, double>> board = Settings.friends.Where(f => f.memberNo >= 0 && (previous ? f.lastWeekScore : f.weeklyScore) != null)
                .Select(f => new KeyValuePair<long, double>(f.memberNo, (previous ? f.lastWeekScore : f.weeklyScore).Value)).ToList();
            double mine;
            if (!previous && myScores.TryGetValue(factor, out mine)) board.Add(new KeyValuePair<long, double>(Settings.memberNo, mine));
            return board.OrderByDescending(p => p.Value).ToList();
        }
        static int NewScore(List<KeyValuePair<long, double>> board, long memberNo)
        {
            int rank = board.FindIndex(p => p.Key == memberNo);
            return New(Record("MemberNo", memberNo, "Score", rank < 0 ? 0.0 : board[rank].Value, "Grade", rank + 1, "ChangeGrade", 0, "ExtraData", ""));
        }
        static void Scores(string method, int rankingNum, bool previous, int index, int count, int handlerNum)
        {
            List<KeyValuePair<long, double>> board = Board(Get<int>(rankingNum, "Factor"), previous);
            int mine = NewScore(board, Settings.memberNo);
            int[] page = board.Skip(Math.Max(index - 1, 0)).Take(count).Select(p => NewScore(board, p.Key)).ToArray();
            Answer(method, handlerNum, mine, page, Success());
        }
        static void Around(string method, int rankingNum, bool previous, long memberNo, int upCount, int downCount, int handlerNum)
        {
            List<KeyValuePair<long, double>> board = Board(Get<int>(rankingNum, "Factor"), previous);
            int at = Math.Max(board.FindIndex(p => p.Key == memberNo), 0);
            int from = Math.Max(at - upCount, 0);
            int[] page = board.Skip(from).Take(at - from + downCount + 1).Select(p => NewScore(board, p.Key)).ToArray();
            Answer(method, handlerNum, page, Success());
        }
        public static void hsp_ranking_queryScores(long memberNo, int gameNo, int[] rankingFactors, int[] rankingPeriods, int handlerNum)
        {
            int[] scores = rankingFactors.Select((f, i) => NewScore(Board(f, false), memberNo)).ToArray();
            Answer("hsp_ranking_queryScores_onScoresReceive", handlerNum, scores, Success());
        }
        public static void hsp_ranking_queryScoresByScope(int rankingNum, int scope, int period, int index, int count, int handlerNum)
        {
            Scores("hsp_ranking_queryScoresByScope_onScoresReceive", rankingNum, false, index, count, handlerNum);
        }
        public static void hsp_ranking_queryPreviousScoresByScope(int rankingNum, int scope, int period, int index, int count, int handlerNum)
        {
            Scores("hsp_ranking_queryPreviousScoresByScope_onScoresReceive", rankingNum, true, index, count, handlerNum);
        }
        public static void hsp_ranking_queryScoresAroundMemberNo(int rankingNum, long memberNo, int period, int upCount, int downCount, int handlerNum)
        {
            Around("hsp_ranking_queryScoresAroundMemberNo_onScoresReceive", rankingNum, false, memberNo, upCount, downCount, handlerNum);
        }
        public static void hsp_ranking_queryPreviousScoresAroundMemberNo(int rankingNum, long memberNo, int period, int upCount, int downCount, int handlerNum)
        {
            Around("hsp_ranking_queryPreviousScoresAroundMemberNo_onScoresReceive", rankingNum, true, memberNo, upCount, downCount, handlerNum);
        }
        public static string hsp_ranking_toString(int rankingNum) { return Describe(rankingNum); }
        public static int hsp_ranking_getFactor(int rankingNum) { return Get<int>(rankingNum, "Factor"); }
        public static string hsp_ranking_getName(int rankingNum) { return Get<string>(rankingNum, "Name"); }
        public static string hsp_ranking_getPeriods(int rankingNum) { return Get<string>(rankingNum, "Periods"); }
        public static string hsp_ranking_getUnit(int rankingNum) { return Get<string>(rankingNum, "Unit"); }
        public static string hsp_ranking_getResetTime(int rankingNum) { return Get<string>(rankingNum, "ResetTime"); }
        public static string hsp_score_toString(int scoreNum) { return Describe(scoreNum); }
        public static double hsp_score_getScore(int scoreNum) { return Get<double>(scoreNum, "Score"); }
        public static int hsp_score_getGrade(int scoreNum) { return Get<int>(scoreNum, "Grade"); }
        public static int hsp_score_getChangeGrade(int scoreNum) { return Get<int>(scoreNum, "ChangeGrade"); }
        public static long hsp_score_getMemberNo(int scoreNum) { return Get<long>(scoreNum, "MemberNo"); }
        public static string hsp_score_getExtraData(int scoreNum) { return Get<string>(scoreNum, "ExtraData"); }

        // ---- messages -------------------------------------------------------------------------------------------

        public static void hsp_message_sendTextMessage(long memberNo, string text, int handlerNum)
        {
            Dictionary<string, object> m = Record("MessageNo", nextMessageNo++, "SenderMemberNo", Settings.memberNo, "ReceiverMemberNo", memberNo,
                "ContentType", 0, "Content", text, "SendedDate", Date(DateTime.UtcNow));
            messages.Add(m);
            SentMessages.Add(m);
            Answer("hsp_message_sendTextMessage_onMessageSend", handlerNum, New(m), Success());
            if (memberNo == Settings.memberNo) Answer("hsp_message_addMessageReceiveListener_onMessageReceive", New(m));
        }
        public static void hsp_message_loadMessagesFromMessageNo(long messageNo, int count, int handlerNum)
        {
            int[] found = messages.Where(m => (long)m["ReceiverMemberNo"] == Settings.memberNo && (long)m["MessageNo"] >= messageNo)
                .Take(count).Select(New).ToArray();
            Answer("hsp_message_loadMessagesFromMessageNo_onMessagesLoad", handlerNum, found, Success());
        }
        public static void hsp_message_queryNewMessageCount(int handlerNum)
        {
            Answer("hsp_message_queryNewMessageCount_onNewMessageCountReceive", handlerNum, messages.Count(m => (long)m["ReceiverMemberNo"] == Settings.memberNo), Success());
        }
        public static void hsp_message_queryNewNoticeCount(int handlerNum) { Answer("hsp_message_queryNewNoticeCount_onNewNoticeCountReceive", handlerNum, 0, Success()); }
        // A packet or push sent to the player himself is received; any other is only kept.
        public static void hsp_message_sendPacket(long memberNo, int type, byte[] data, int handlerNum)
        {
            SentMessages.Add(Record("Packet", type, "ReceiverMemberNo", memberNo, "Data", data));
            Done("hsp_message_sendPacket_onPacketSend", handlerNum);
            if (memberNo == Settings.memberNo)
                Answer("hsp_message_addPacketReceiveListener_onPacketReceive", gameNo, type, Settings.memberNo, Convert.ToBase64String(data));
        }
        public static void hsp_message_sendPushNotification(long memberNo, string message, string[] keys, string[] values, int handlerNum)
        {
            SentMessages.Add(Record("Push", message, "ReceiverMemberNo", memberNo));
            Done("hsp_message_sendPushNotification_onPushNotificationSend", handlerNum);
            if (memberNo == Settings.memberNo)
                Answer("hsp_message_addPushNotificationReceiveListener_onPushNotificationReceive", SentMessages.Count, 1, message);
        }
        public static string hsp_message_toString(int messageNum) { return Describe(messageNum); }
        public static long hsp_message_getMessageNo(int messageNum) { return Get<long>(messageNum, "MessageNo"); }
        public static long hsp_message_getSenderMemberNo(int messageNum) { return Get<long>(messageNum, "SenderMemberNo"); }
        public static long hsp_message_getReceiverMemberNo(int messageNum) { return Get<long>(messageNum, "ReceiverMemberNo"); }
        public static int hsp_message_getContentType(int messageNum) { return Get<int>(messageNum, "ContentType"); }
        public static string hsp_message_getContent(int messageNum) { return Get<string>(messageNum, "Content"); }
        public static string hsp_message_getSendedDate(int messageNum) { return Get<string>(messageNum, "SendedDate"); }
        public static bool hsp_message_isSenderAdmin(int messageNum) { return false; }
        public static bool hsp_message_isReceiverAdmin(int messageNum) { return false; }

        // ---- payment and item delivery --------------------------------------------------------------------------

        static bool Purchase(string productId, long receiverMemberNo, int handlerNum)
        {
            Note("purchase " + productId);
            if (!PaymentApproved)
            {
                Answer("hsp_payment_purchase_onPurchase", handlerNum, Result(PaymentFailed, "unpaid"));
                return true;
            }
            string itemId;
            pendingItems.Add(Record("ItemId", Settings.products.TryGetValue(productId, out itemId) ? itemId : productId, "Sequence", nextItemSequence++, "Quantity", 1, "Receiver", receiverMemberNo));
            Done("hsp_payment_purchase_onPurchase", handlerNum);
            return true;
        }
        public static bool hsp_payment_purchase(string productId, int handlerNum) { return Purchase(productId, Settings.memberNo, handlerNum); }
        public static bool hsp_payment_purchase2(string productId, long receiverMemberNo, int handlerNum) { return Purchase(productId, receiverMemberNo, handlerNum); }
        public static bool hsp_payment_closePaymentService() { return true; }

        public static void hsp_itemDelivery_requestItemDelivery(int handlerNum)
        {
            object[] items = pendingItems.Select(i => new object[] { i["ItemId"], i["Sequence"], i["Quantity"] }).ToArray();
            Answer("hsp_itemDelivery_requestItemDelivery_onRequestItemDelivery", handlerNum, Success(), nextTransactionId++, items, "");
        }
        public static bool hsp_itemDelivery_finishItemDelivery(long transactionId, long[] itemSequenceList)
        {
            pendingItems.RemoveAll(i => itemSequenceList.Contains((long)i["Sequence"]));
            return true;
        }

        // ---- game mates -----------------------------------------------------------------------------------------

        static int Relation(long memberNo)
        {
            return gameMates.Contains(memberNo) ? 3 : sentProposals.Contains(memberNo) ? 1 : 0;
        }
        public static void hsp_gameMate_propose(long memberNo, int handlerNum) { sentProposals.Add(memberNo); Done("hsp_gameMate_propose_onGameMatePropose", handlerNum); }
        // Nobody proposes to the player here, so there is nothing to accept or reject.
        public static void hsp_gameMate_accept(long memberNo, int handlerNum) { Answer("hsp_gameMate_accept_onGameMateAccept", handlerNum, Result(4099, "no proposal")); }
        public static void hsp_gameMate_reject(long memberNo, int handlerNum) { Answer("hsp_gameMate_reject_onGameMateReject", handlerNum, Result(4099, "no proposal")); }
        public static void hsp_gameMate_remove(long memberNo, int handlerNum)
        {
            bool known = gameMates.Remove(memberNo) | sentProposals.Remove(memberNo);
            Answer("hsp_gameMate_remove_onGameMateRemove", handlerNum, known ? Success() : Result(4099, "not a game mate"));
        }
        public static void hsp_gameMate_querySentProposals(int handlerNum) { Answer("hsp_gameMate_querySentProposals_onSentGameMateProposalsReceive", handlerNum, sentProposals.ToArray(), Success()); }
        public static void hsp_gameMate_queryReceivedProposals(int handlerNum) { Answer("hsp_gameMate_queryReceivedProposals_onReceivedGameMateProposalsReceive", handlerNum, new long[0], Success()); }
        public static void hsp_gameMate_queryGameMateCount(int handlerNum) { Answer("hsp_gameMate_queryGameMateCount_onGameMateCountReceive", handlerNum, gameMates.Count, Success()); }
        public static void hsp_gameMate_queryGameMateList(int index, int count, int handlerNum) { Answer("hsp_gameMate_queryGameMateList_onGameMateListReceive", handlerNum, Page(gameMates, index, count), Success()); }
        public static void hsp_gameMate_queryRelation(long memberNo, int handlerNum) { Answer("hsp_gameMate_queryRelation_onRelationReceive", handlerNum, Relation(memberNo), Success()); }

        // ---- games and game logs (this game only) ---------------------------------------------------------------

        static int NewGame()
        {
            return New(Record("GameNo", gameNo, "GameID", gameId, "GameName", gameId, "StatusCode", "", "AdminMemberNo", 0L));
        }
        public static void hsp_game_loadGames(int index, int count, int handlerNum)
        {
            Answer("hsp_game_loadGames_onGamesLoad", handlerNum, index == 0 && count > 0 ? new[] { NewGame() } : new int[0], Success());
        }
        public static void hsp_game_loadGames(int[] gameNos, int handlerNum)
        {
            Answer("hsp_game_loadGames_onGamesLoad", handlerNum, gameNos.Where(g => g == gameNo).Select(g => NewGame()).ToArray(), Success());
        }
        public static string hsp_game_toString(int gameNum) { return Describe(gameNum); }
        public static int hsp_game_getGameNo(int gameNum) { return Get<int>(gameNum, "GameNo"); }
        public static string hsp_game_getGameID(int gameNum) { return Get<string>(gameNum, "GameID"); }
        public static string hsp_game_getGameName(int gameNum) { return Get<string>(gameNum, "GameName"); }
        public static string hsp_game_getGameIconURL(int gameNum) { return ""; }
        public static string hsp_game_getStatusCode(int gameNum) { return Get<string>(gameNum, "StatusCode"); }
        public static long hsp_game_getAdminMemberNo(int gameNum) { return Get<long>(gameNum, "AdminMemberNo"); }
        public static string hsp_game_getRedirectionURL(int gameNum) { return ""; }
        public static string hsp_game_getBundleID(int gameNum) { return Get<string>(gameNum, "GameID"); }
        public static string hsp_game_getCustomURL(int gameNum) { return ""; }
        public static bool hsp_game_isSupported(int gameNum) { return objects.ContainsKey(gameNum); }
        public static bool hsp_game_isInstalled(int gameNum) { return objects.ContainsKey(gameNum); }
        public static bool hsp_game_launchApp(int gameNum, string requesterURI) { return false; }
        public static bool hsp_game_launchStore(int gameNum, string requesterURI) { return false; }
        public static bool hsp_game_launchAppOrStore(int gameNum, string requesterURI) { return false; }

        public static void hsp_gameLog_loadGameLogs(int[] gameNos, long memberNo, int handlerNum)
        {
            int[] logs = gameNos.Where(g => g == gameNo && memberNo == Settings.memberNo && state == 1)
                .Select(g => New(Record("GameNo", g, "FirstPlayedDate", Me["LastLoginDate"], "LastPlayedDate", Date(DateTime.UtcNow)))).ToArray();
            Answer("hsp_gameLog_loadGameLogs_onGameLogsLoad", handlerNum, logs, Success());
        }
        public static string hsp_gameLog_toString(int gameLogNum) { return Describe(gameLogNum); }
        public static int hsp_gameLog_getGameNo(int gameLogNum) { return Get<int>(gameLogNum, "GameNo"); }
        public static string hsp_gameLog_getFirstPlayedDate(int gameLogNum) { return Get<string>(gameLogNum, "FirstPlayedDate"); }
        public static string hsp_gameLog_getLastPlayedDate(int gameLogNum) { return Get<string>(gameLogNum, "LastPlayedDate"); }

        // ---- LINE -----------------------------------------------------------------------------------------------

        public static bool hsp_line_isInstalled() { return true; }
        public static bool hsp_line_canAuthorize() { return true; }
        public static bool hsp_line_isAccountAuthorized() { return lineAuthorized; }
        public static void hsp_line_launchStore() { Note("line launchStore"); }
        public static void hsp_line_launchLine() { Note("line launchLine"); }
        public static bool hsp_line_sendTextMessage(string text) { SentMessages.Add(Record("Line", text)); return true; }
        public static bool hsp_line_sendImageMessage(string text) { SentMessages.Add(Record("LineImage", text)); return true; }
        public static void hsp_line_sendAppLinkMessageWithMid(string[] receiverMids, string text, string previewUrl, string subText, string altText, string linkText, string iLinkUri, string aLinkUri, int handlerNum)
        {
            if (LineRefuses) { Answer("hsp_line_sendAppLinkMessageWithMid_onMessageSend", handlerNum, Result(4099, "refused")); return; }
            SentMessages.Add(Record("AppLink", text, "Receivers", receiverMids, "SubText", subText, "AltText", altText));
            Done("hsp_line_sendAppLinkMessageWithMid_onMessageSend", handlerNum);
        }
        public static void hsp_line_sendAppLinkMessageWithMemberNo(long[] receiverMemberNos, string text, string previewUrl, string subText, string altText, string linkText, string iLinkUri, string aLinkUri, int handlerNum)
        {
            SentMessages.Add(Record("AppLink", text, "Receivers", receiverMemberNos, "SubText", subText, "AltText", altText));
            Done("hsp_line_sendAppLinkMessageWithMemberNo_onMessageSend", handlerNum);
        }
        public static void hsp_line_queryLineFriends(int offset, int count, int handlerNum)
        {
            object[] friends = Settings.friends.Skip(offset).Take(count)
                .Select(f => new object[] { f.mid ?? "", f.displayName ?? "", "", "", f.memberNo }).ToArray();
            Answer("hsp_line_queryLineFriends_onFriendsReceive", handlerNum, friends, offset, Success());
        }
        public static void hsp_line_queryMids(long[] memberNos, int handlerNum)
        {
            object[] mids = Settings.friends.Where(f => f.memberNo >= 0 && memberNos.Contains(f.memberNo))
                .Select(f => new object[] { f.memberNo, f.mid ?? "" }).ToArray();
            Answer("hsp_line_queryMids_onMidsReceive", handlerNum, mids, Success());
        }

        // ---- social ---------------------------------------------------------------------------------------------

        public static void hsp_social_followMembers(long[] memberNos, int handlerNum)
        {
            following.UnionWith(memberNos);
            Answer("hsp_social_followMembers_onMembersFollow", handlerNum, memberNos, Success());
        }
        public static void hsp_social_blockMembers(long[] memberNos, int handlerNum)
        {
            blocking.UnionWith(memberNos);
            Answer("hsp_social_blockMembers_onMembersBlock", handlerNum, memberNos, Success());
        }
        public static void hsp_social_unfollowMembers(long[] memberNos, int handlerNum) { following.ExceptWith(memberNos); Done("hsp_social_unfollowMembers_onMembersUnfollow", handlerNum); }
        public static void hsp_social_unblockMembers(long[] memberNos, int handlerNum) { blocking.ExceptWith(memberNos); Done("hsp_social_unblockMembers_onMembersUnblock", handlerNum); }
        public static void hsp_social_queryFollowingMemberCount(int handlerNum) { Answer("hsp_social_queryFollowingMemberCount_onMemberCountReceive", handlerNum, following.Count, Success()); }
        public static void hsp_social_queryBlockingMemberCount(int handlerNum) { Answer("hsp_social_queryBlockingMemberCount_onMemberCountReceive", handlerNum, blocking.Count, Success()); }
        public static void hsp_social_queryFollowingMembers(int index, int count, int handlerNum) { Answer("hsp_social_queryFollowingMembers_onMembersReceive", handlerNum, Page(following, index, count), Success()); }
        public static void hsp_social_queryBlockingMembers(int index, int count, int handlerNum) { Answer("hsp_social_queryBlockingMembers_onMembersReceive", handlerNum, Page(blocking, index, count), Success()); }
        public static void hsp_social_queryFollowers(int index, int count, int handlerNum) { Answer("hsp_social_queryFollowers_onMembersReceive", handlerNum, new long[0], Success()); }
        public static void hsp_social_queryMembersRecommended(int gameNo, int index, int count, int handlerNum) { Answer("hsp_social_queryMembersRecommended_onMembersReceive", handlerNum, new long[0], Success()); }
        public static void hsp_social_queryMembersWithNickname(string nickname, int index, int count, int handlerNum)
        {
            IEnumerable<long> found = Settings.friends.Where(f => f.memberNo >= 0 && f.displayName == nickname).Select(f => f.memberNo);
            Answer("hsp_social_queryMembersWithNickname_onMembersReceive", handlerNum, Page(found, index, count), Success());
        }
        public static void hsp_social_queryMembersPlayedGame(int gameNo, int index, int count, int handlerNum) { Answer("hsp_social_queryMembersPlayedGame_onMembersReceive", handlerNum, Page(Players(), index, count), Success()); }
        public static void hsp_social_queryFollowingMembersPlayedGame(int gameNo, int index, int count, int handlerNum)
        {
            Answer("hsp_social_queryFollowingMembersPlayedGame_onMembersReceive", handlerNum, Page(Players().Where(following.Contains), index, count), Success());
        }
        public static void hsp_social_queryFollowingMemberIDs(int idpCode, int index, int count, int handlerNum)
        {
            Answer("hsp_social_queryFollowingMemberIDs_onMemberIDsReceive", handlerNum, new long[0], new string[0], Success());
        }
        public static void hsp_social_sendRecommendingSMS(string senderPhoneNo, string receiverPhoneNo, string receiverName, int handlerNum)
        {
            SentMessages.Add(Record("SMS", receiverPhoneNo, "ReceiverName", receiverName));
            Done("hsp_social_sendRecommendingSMS_onSMSSend", handlerNum);
        }
        public static void hsp_social_sendRecommendingEmail(string senderEmail, string receiverEmail, int handlerNum)
        {
            SentMessages.Add(Record("Email", receiverEmail));
            Done("hsp_social_sendRecommendingEmail_onEmailSend", handlerNum);
        }

        // ---- Facebook and Twitter: a post needs a login first ---------------------------------------------------

        static void Post(string method, bool loggedIn, bool doAuthentication, string kind, string message, int handlerNum)
        {
            if (!loggedIn && !doAuthentication) { Answer(method, handlerNum, Result(4099, "not logged in")); return; }
            SentMessages.Add(Record(kind, message));
            Done(method, handlerNum);
        }
        public static void hsp_facebook_login(bool force, int handlerNum) { facebookLoggedIn = true; Done("hsp_facebook_login_onLogin", handlerNum); }
        public static void hsp_facebook_logout(int handlerNum) { facebookLoggedIn = false; Done("hsp_facebook_logout_onLogout", handlerNum); }
        public static void hsp_facebook_verifyAuthentication(int handlerNum)
        {
            Answer("hsp_facebook_verifyAuthentication_onAuthenticationVerify", handlerNum, facebookLoggedIn ? Success() : Result(4099, "not logged in"));
        }
        public static void hsp_facebook_feed(bool doAuthentication, string message, string imageURL, string name, string link, string captionLink, string descriptionLink, int handlerNum)
        {
            Post("hsp_facebook_feed_onFeed", facebookLoggedIn, doAuthentication, "Facebook", message, handlerNum);
        }
        public static void hsp_facebook_uploadScreenShot(bool doAuthentication, string message, int handlerNum) { Post("hsp_facebook_uploadSreenShot_onImageUpload", facebookLoggedIn, doAuthentication, "Facebook", message, handlerNum); }
        public static void hsp_facebook_uploadImagePath(bool doAuthentication, string message, string imagePath, int handlerNum) { Post("hsp_facebook_uploadImagePath_onImageUpload", facebookLoggedIn, doAuthentication, "Facebook", message, handlerNum); }
        public static void hsp_facebook_feedByUI(bool doAuthentication, string message, string imageURL, string name, string link, string captionLink, string descriptionLink, int handlerNum)
        {
            Post("hsp_facebook_feedByUI_onFeed", facebookLoggedIn, doAuthentication, "Facebook", message, handlerNum);
        }
        public static void hsp_facebook_uploadScreenShotByUI(bool doAuthentication, string message, int handlerNum) { Post("hsp_facebook_uploadSreenShotByUI_onImageUpload", facebookLoggedIn, doAuthentication, "Facebook", message, handlerNum); }
        public static void hsp_facebook_uploadImagePathByUI(bool doAuthentication, string message, string imagePath, int handlerNum) { Post("hsp_facebook_uploadImagePathByUI_onImageUpload", facebookLoggedIn, doAuthentication, "Facebook", message, handlerNum); }
        public static void hsp_facebook_requestUserName(string idCode, int handlerNum) { Answer("hsp_facebook_requestUserName_onUserNameReceive", handlerNum, (string)Me["Nickname"], Success()); }

        public static void hsp_twitter_login(bool force, int handlerNum) { twitterLoggedIn = true; Done("hsp_twitter_login_onLogin", handlerNum); }
        public static void hsp_twitter_logout(int handlerNum) { twitterLoggedIn = false; Done("hsp_twitter_logout_onLogout", handlerNum); }
        public static void hsp_twitter_verifyAuthentication(int handlerNum)
        {
            Answer("hsp_twitter_verifyAuthentication_onAuthenticationVerify", handlerNum, twitterLoggedIn ? Success() : Result(4099, "not logged in"));
        }
        public static void hsp_twitter_feed(bool doAuthentication, string message, int handlerNum) { Post("hsp_twitter_feed_onFeed", twitterLoggedIn, doAuthentication, "Twitter", message, handlerNum); }
        public static void hsp_twitter_feedScreenShot(bool doAuthentication, string message, int handlerNum) { Post("hsp_twitter_feedScreenShot_onFeed", twitterLoggedIn, doAuthentication, "Twitter", message, handlerNum); }
        public static void hsp_twitter_feedImagePath(bool doAuthentication, string message, string imagePath, int handlerNum) { Post("hsp_twitter_feedImagePath_onFeed", twitterLoggedIn, doAuthentication, "Twitter", message, handlerNum); }
        public static void hsp_twitter_feedByUI(bool doAuthentication, string message, int handlerNum) { Post("hsp_twitter_feedByUI_onFeed", twitterLoggedIn, doAuthentication, "Twitter", message, handlerNum); }
        public static void hsp_twitter_feedScreenShotByUI(bool doAuthentication, string message, int handlerNum) { Post("hsp_twitter_feedScreenShotByUI_onFeed", twitterLoggedIn, doAuthentication, "Twitter", message, handlerNum); }
        public static void hsp_twitter_feedImagePathByUI(bool doAuthentication, string message, string imagePath, int handlerNum) { Post("hsp_twitter_feedImagePathByUI_onFeed", twitterLoggedIn, doAuthentication, "Twitter", message, handlerNum); }
        public static void hsp_twitter_requestUserName(string idCode, int handlerNum) { Answer("hsp_twitter_requestUserName_onUserNameReceive", handlerNum, (string)Me["Nickname"], Success()); }
        public static void hsp_twitter_requestFriendList(string idCode, int handlerNum) { Answer("hsp_twitter_requestFriendList_onFriendListReceive", handlerNum, new long[0], Success()); }
        public static void hsp_twitter_requestFriendInfos(long[] idCodes, int handlerNum)
        {
            Answer("hsp_twitter_requestFriendInfos_onFriendInfosReceive", handlerNum, new long[0], new string[0], new string[0], Success());
        }

        // ---- UI launcher: a view is shown until it is closed ----------------------------------------------------

        public static int hsp_uiFactory_getUiUri(string action) { return New(Record("Action", action)); }
        public static string hsp_uiUri_toString(int uiUriNum) { return Describe(uiUriNum); }
        public static string hsp_uiUri_getAction(int uiUriNum) { return Get<string>(uiUriNum, "Action"); }
        public static bool hsp_uiUri_containsParameter(int uiUriNum, string key) { return objects.ContainsKey(uiUriNum) && objects[uiUriNum].ContainsKey("param:" + key); }
        public static string hsp_uiUri_getParameter(int uiUriNum, string key) { return Get<string>(uiUriNum, "param:" + key); }
        public static void hsp_uiUri_setParameter(int uiUriNum, string key, string val) { objects[uiUriNum]["param:" + key] = val; }
        public static bool hsp_uiLauncher_launch(int uiUriNum)
        {
            if (!objects.ContainsKey(uiUriNum)) return false;
            Note("launch " + Describe(uiUriNum));
            currentView = New(objects[uiUriNum]);
            Answer("hsp_uiLauncher_uiEventListener_onShow");
            return true;
        }
        public static int hsp_uiLauncher_getCurrentView() { return currentView; }
        public static void hsp_uiLauncher_closeAllView()
        {
            if (currentView < 0) return;
            currentView = -1;
            Answer("hsp_uiLauncher_uiEventListener_onClose");
        }
        public static bool hsp_uiLauncher_isShow() { return currentView >= 0; }

        // ---- CGP promotion: none runs ---------------------------------------------------------------------------

        public static bool hsp_cgp_checkPromotion(int handlerNum) { Answer("hsp_cgp_checkPromotion_onCheckPromotion", handlerNum, 0, Success()); return true; }
        public static int hsp_cgp_getPromotionInfo() { return -1; }
        public static bool hsp_cgp_launchPromotion() { return false; }
        public static bool hsp_cgp_completePromotion() { return false; }
        public static string hsp_promotionInfo_toString(int promotionInfoNum) { return Describe(promotionInfoNum); }
        public static string hsp_promotionInfo_getEventUrl(int promotionInfoNum) { return ""; }
        public static string hsp_promotionInfo_getRewardCode(int promotionInfoNum) { return ""; }
        public static int hsp_promotionInfo_getRewardValue(int promotionInfoNum) { return 0; }
        public static int hsp_promotionInfo_getPromotionId(int promotionInfoNum) { return 0; }
        public static string hsp_promotionInfo_getBubbleText(int promotionInfoNum) { return ""; }
        public static string hsp_promotionInfo_getButtonUrl(int promotionInfoNum) { return ""; }
        public static string hsp_promotionInfo_getPromotionBannerPortUrl(int promotionInfoNum) { return ""; }
        public static string hsp_promotionInfo_getPromotionBannerLandUrl(int promotionInfoNum) { return ""; }
        public static int hsp_promotionInfo_getTypeCode(int promotionInfoNum) { return 0; }

        // ---- achievements: the ones reported are achieved -------------------------------------------------------

        public static void hsp_achievement_loadAchievements(int gameNo, long memberNo, int handlerNum)
        {
            int[] list = memberNo == Settings.memberNo ? achieved.Select(id => New(Record("AchievementID", id, "Achieved", true))).ToArray() : new int[0];
            Answer("hsp_achievement_loadAchievements_onAchievementsLoad", handlerNum, list, list.Length, list.Length, 0, 0, Success());
        }
        public static void hsp_achievement_loadAchievedInfo(int gameNo, long memberNo, int handlerNum)
        {
            Answer("hsp_achievement_loadAchievedInfo_onAchievedInfoLoad", handlerNum, memberNo == Settings.memberNo ? achieved.Count : 0, 0, Success());
        }
        public static void hsp_achievement_reportAchievement(string achievementID, int handlerNum)
        {
            if (!achieved.Contains(achievementID)) achieved.Add(achievementID);
            Done("hsp_achievement_reportAchievement_onAchievementReport", handlerNum);
        }
        public static string hsp_achievement_toString(int achievementNum) { return Describe(achievementNum); }
        public static string hsp_achievement_getAchievementID(int achievementNum) { return Get<string>(achievementNum, "AchievementID"); }
        public static string hsp_achievement_getTitle(int achievementNum) { return Get<string>(achievementNum, "AchievementID"); }
        public static string hsp_achievement_getDetail(int achievementNum) { return ""; }
        public static int hsp_achievement_getScore(int achievementNum) { return 0; }
        public static string hsp_achievement_getAchievedIconURL(int achievementNum) { return ""; }
        public static string hsp_achievement_getUnachievedIconURL(int achievementNum) { return ""; }
        public static bool hsp_achievement_isAchieved(int achievementNum) { return Get<bool>(achievementNum, "Achieved"); }

        // ---- BIP analytics: kept --------------------------------------------------------------------------------

        public static void hsp_bip_reportGameMetaInfo(string type, string[] keys, string[] values, int handlerNum) { Note("bip meta " + type); Done("hsp_bip_reportGameMetaInfo_onGameMetaInfoReport", handlerNum); }
        public static void hsp_bip_reportInflowStep(int step, int handlerNum) { Note("bip inflow " + step); Done("hsp_bip_reportInflowStep_onInflowStepReport", handlerNum); }
        public static void hsp_bip_reportConnectedInfo(int handlerNum) { Note("bip connected"); Done("hsp_bip_reportConnectedInfo_onConnectedInfoReport", handlerNum); }

        // ---- util: this is a stand-in device, with no cheat tool and not cracked --------------------------------

        public static string hsp_util_getHSPVersion() { return "stand-in"; }
        public static string hsp_util_getUniqueDeviceID() { return "stand-in-device"; }
        public static void hsp_util_checkCheating(int handlerNum) { Answer("hsp_util_checkCheating_onCheatingCheck", handlerNum, false, Success()); }
        public static void hsp_util_checkCrackedDevice(int handlerNum) { Answer("hsp_util_checkCrackedDevice_onCrackedDeviceCheck", handlerNum, false, Success()); }
    }
}
