/*
 * Connects game code to a Java plugin class on Android. The static hsp_* methods forward each call
 * by name through one shared AndroidJavaClass. The public instance methods that take one string
 * parse answers and events coming back from the native side. An asynchronous request carries a
 * number from getHandlerNum; each answer method reads that number first, looks it up in
 * sHandlerMap, and reads the rest of the payload only when the stored object has the expected
 * callback type. Broadcast events carry no such number and go to every entry of the matching
 * static listener list. Data objects cross the boundary as integer numbers, wrapped here in types
 * such as HSPResult or HSPProfile, and Awake must run before any wrapper is used because it
 * creates the shared Java class handle.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using static HSPAchievement;
using static HSPBip;
using static HSPCGP;
using static HSPCore;
using static HSPDetailedProfile;
using static HSPFacebook;
using static HSPGame;
using static HSPGameLog;
using static HSPGameMate;
using static HSPItemDelivery;
using static HSPLine;
using static HSPMessage;
using static HSPMyProfile;
using static HSPPayment;
using static HSPProfile;
using static HSPRanking;
using static HSPResult;
using static HSPServiceProperties;
using static HSPSocial;
using static HSPTwitter;
using static HSPUiLauncher;
using static HSPUtil;

public class HSPUnityPluginController : MonoBehaviour
{

    /// <summary>
    /// Entries are called by hsp_core_addAfterLoginListener_onAfterLogin with no arguments, in list
    /// order. Nothing in this class adds to this list or the others below, so they are filled from
    /// outside, and being static they are shared by every controller instance.
    /// </summary>
    public static List<HSPAfterLoginListener>           sReceiveAfterLoginListenerSet           = new List<HSPAfterLoginListener>();
    /// <summary>
    /// Walked by hsp_core_addAfterLogoutListener_onAfterLogout; the payload string is only logged,
    /// so listeners get no data about the logout.
    /// </summary>
    public static List<HSPAfterLogoutListener>          sReceiveAfterLogoutListenerSet          = new List<HSPAfterLogoutListener>();
    /// <summary>
    /// Walked by hsp_core_addAfterResetAccountListener_onAfterResetAccount with no arguments.
    /// </summary>
    public static List<HSPAfterResetAccountListener>    sReceiveAfterResetAccountListenerSet    = new List<HSPAfterResetAccountListener>();
    /// <summary>
    /// Walked by hsp_core_addBeforeLoginListener_onBeforeLogin with no arguments.
    /// </summary>
    public static List<HSPBeforeLoginListener>          sReceiveBeforeLoginListenerSet          = new List<HSPBeforeLoginListener>();
    /// <summary>
    /// Walked by hsp_core_addBeforeLogoutListener_onBeforeLogout with no arguments.
    /// </summary>
    public static List<HSPBeforeLogoutListener>         sReceiveBeforeLogoutListenerSet         = new List<HSPBeforeLogoutListener>();
    /// <summary>
    /// Walked by hsp_core_addBeforeResetAccountListener_onBeforeResetAccount with no arguments.
    /// </summary>
    public static List<HSPBeforeResetAccountListener>   sReceiveBeforeResetAccountListenerSet   = new List<HSPBeforeResetAccountListener>();
    /// <summary>
    /// Each listener gets the same HSPMessage instance, built once from the single message number
    /// in the payload, so a listener that changes it affects the listeners after it.
    /// </summary>
    public static List<HSPReceiveMessageListener>           sReceiveMessageListenerSet  = new List<HSPReceiveMessageListener>();
    /// <summary>
    /// Listeners get game number, packet type, sender member number and the bytes decoded from the
    /// base64 field of the payload.
    /// </summary>
    public static List<HSPReceivePacketListener>            sReceivePacketListenerSet   = new List<HSPReceivePacketListener>();
    /// <summary>
    /// Listeners get an id, a badge number and a content string, read in that order from the
    /// payload.
    /// </summary>
    public static List<HSPReceivePushNotificationListener>  sReceivePushNotificationListenerSet = new List<HSPReceivePushNotificationListener>();
    /// <summary>
    /// One list serves every myProfile change callback, from the all-properties change to the
    /// address-book flag, so each listener here receives every kind of profile change.
    /// </summary>
    public static List<HSPChangeMyProfileListener>      sChangeMyProfileListenerSet         = new List<HSPChangeMyProfileListener>();
    /// <summary>
    /// The same listeners receive both OnShow and OnClose, from the two uiLauncher callbacks.
    /// </summary>
    public static List<HSPUiEventListener>              sUiEventListnerSet                  = new List<HSPUiEventListener>();

    /// <summary>
    /// Called by hsp_addGameMateRequestProposalListener_onGameMatePropasalReceive with the sender
    /// member number read as a long.
    /// </summary>
    public static List<HSPGameMateRequestProposalListener> sGameMateRequestProposalListenerSet = new List<HSPGameMateRequestProposalListener>();
    /// <summary>
    /// Called by hsp_addGameMateRequestAcceptionListener_onGameMatePropasalAccept with one long
    /// member number.
    /// </summary>
    public static List<HSPGameMateRequestAcceptionListener> sGameMateRequestAcceptionListenerSet = new List<HSPGameMateRequestAcceptionListener>();
    /// <summary>
    /// Called by hsp_addGameMateRequestRejectionListener_onGameMatePropasalReject with one long
    /// member number.
    /// </summary>
    public static List<HSPGameMateRequestRejectionListener> sGameMateRequestRejectionListenerSet = new List<HSPGameMateRequestRejectionListener>();
    /// <summary>
    /// Called by hsp_addGameMateRemovalListener_onGameMatePropasalRemove with one long member
    /// number.
    /// </summary>
    public static List<HSPGameMateRemovalListener>          sGameMateRemovalListenerSet         = new List<HSPGameMateRemovalListener>();

    /// <summary>
    /// Object numbers waiting for hsp_global_releaseObject. A ConcurrentBag lets code on any thread
    /// add a number without locking, while Update takes them out on the main thread. The bag gives
    /// no ordering, so numbers may be released in a different order than they were added.
    /// </summary>
    public static System.Collections.Concurrent.ConcurrentBag<int> sReleaseObjectList  = new System.Collections.Concurrent.ConcurrentBag<int>();
    /// <summary>
    /// Maps a handler number to the callback object stored for it. The nested HandlerMap hides
    /// Dictionary's indexer with its own, so a missing key reads as null instead of throwing
    /// KeyNotFoundException. That holds only when the indexer is reached through the HandlerMap
    /// type; through a plain Dictionary reference the base indexer still throws.
    /// </summary>
    public static HandlerMap sHandlerMap   = new HandlerMap();
    // A call made with no callback has none registered: its answer finds null.
    public class HandlerMap : Dictionary<int, object> { public new object this[int key] { get { object cb; return TryGetValue(key, out cb) ? cb : null; } } }
    /// <summary>
    /// Next handler number to hand out; getHandlerNum reads and then increments it, so the first
    /// number issued is 0.
    /// </summary>
    public static int sHandlerNum   = 0;

    /// <summary>
    /// Builds the profile photo URL in C# from the photo server address, so it needs no native
    /// round trip but does need HSPCore to have service properties.
    /// </summary>
    public static String GetProfileImageURL( long memberNo, bool isThumbnail ){
        // Logs only the thumbnail flag, not the member number.
        Debug.Log("GetProfileImageURL : " + isThumbnail);
        // Taken from the HSPCore instance on each call rather than cached, so a later change of
        // service properties is seen the next time.
        HSPServiceProperties serviceProperties = HSPCore.GetInstance().GetServiceProperties();
        if(serviceProperties != null){
            // Example: photo server address S, memberNo 123, isThumbnail true and own member
            // number 456 give S + "/hsp1_1/profiles/123/slots/1/photo?thumbnail=true&userNo=456".
            // The slot is fixed at 1 and the viewer's own member number is appended to every URL.
            return (serviceProperties.GetServerAddress(HSPServiceProperties.HSPServerName.HSP_SERVERNAME_PHOTO)
                    +   "/hsp1_1/profiles/"
                        + memberNo
                    + "/slots/1/photo?thumbnail="
                    + (isThumbnail?"true":"false")
                    + "&userNo="
                    + HSPCore.GetInstance().GetMemberNo());
        }
        else{
            // With no service properties there is no server address to start from, so callers get
            // null rather than a relative path and must check for it.
            return null;
        }
    }
    /// <summary>
    /// Post-increment returns the current value and then raises the counter, so successive calls
    /// give 0, 1, 2 and so on. Nothing is stored here; the caller is expected to put its callback
    /// into sHandlerMap under the returned number before the answer can arrive.
    /// </summary>
    public static int getHandlerNum()
    {   return(sHandlerNum++);  }
    /// <summary>
    /// Runs when the controller object is created and sets up everything the static wrappers and
    /// the callbacks depend on.
    /// </summary>
    public void Awake() {
        // Keeps this object alive across scene loads, so answers addressed to it keep arriving and
        // Update keeps draining the release bag.
        DontDestroyOnLoad(gameObject);
        // Registers this instance as the plugin's controller; a second controller's Awake would
        // replace this registration and the shared Java class handle.
        HSPUnityPlugin.instance.controller = this;
        // Every static wrapper dereferences _activityClass, so calling any of them before some
        // controller's Awake has run throws NullReferenceException.
        _activityClass = new AndroidJavaClass( "com.drametor.hsp.unityPlugin.HSPUnityPluginActivity" );
    }

    /// <summary>
    /// Unregisters on destruction, but only if the plugin still points at this instance.
    /// </summary>
    private void OnDestroy() {
        // The identity check keeps a destroyed duplicate from clearing the registration of the
        // controller that replaced it.
        if(HSPUnityPlugin.instance.controller == this) {
            HSPUnityPlugin.instance.controller = null;
        }
    }

    
    private void OnApplicationQuit()
    {
    
    }


    /// <summary>
    /// Once per frame, hands every queued object number to the native release call on the main
    /// thread.
    /// </summary>
    private void Update()
    {
        // Filled by TryTake; its value is meaningful only while TryTake returns true.
        int objectNum;
        // TryTake returns false once the bag is empty, ending the loop; numbers added while the
        // loop runs may be released in the same frame.
        while(sReleaseObjectList.TryTake(out objectNum))
        {   hsp_global_releaseObject(objectNum);    }
    }
    


    //***************************************************************************************************

    //シングルトンの雰囲気を出すためのインスタンス
    private static AndroidJavaClass _activityClass;

    //***************************************************************************************************
    //Global
    //***************************************************************************************************

    public static void hsp_global_releaseObject(int objectNum)
    {   _activityClass.CallStatic("hsp_global_releaseObject", objectNum);   }

    /// <summary>
    /// Takes no handler number and returns nothing, so its outcome is not reported through any
    /// callback in this class.
    /// </summary>
    public static void hsp_test_resetAccount()
    {   _activityClass.CallStatic("hsp_test_resetAccount");  }

    //***************************************************************************************************
    //Achievement
    //***************************************************************************************************

    public static string hsp_achievement_toString(int achievementNum)
    {   return _activityClass.CallStatic<string>("hsp_achievement_toString", achievementNum);   }
    /// <summary>
    /// Each getter in this group is a separate synchronous call into Java with the same achievement
    /// number, so reading several fields of one achievement crosses the boundary once per field.
    /// </summary>
    public static string hsp_achievement_getAchievementID(int achievementNum)
    {   return _activityClass.CallStatic<string>("hsp_achievement_getAchievementID", achievementNum);   }
    /// <summary>
    /// achievementNum is the kind of number that
    /// hsp_achievement_loadAchievements_onAchievementsLoad wraps in HSPAchievement.
    /// </summary>
    public static string hsp_achievement_getTitle(int achievementNum)
    {   return _activityClass.CallStatic<string>("hsp_achievement_getTitle", achievementNum);   }
    /// <summary>
    /// Returns the Java String converted to a C# string.
    /// </summary>
    public static string hsp_achievement_getDetail(int achievementNum)
    {   return _activityClass.CallStatic<string>("hsp_achievement_getDetail", achievementNum);   }
    /// <summary>
    /// CallStatic&lt;int&gt; asks for a Java int return; if the Java method's name or return type
    /// does not match, the failure shows only at run time.
    /// </summary>
    public static int hsp_achievement_getScore(int achievementNum)
    {   return _activityClass.CallStatic<int>("hsp_achievement_getScore", achievementNum);   }
    /// <summary>
    /// Achieved and unachieved icons are separate URLs; the caller picks between them, for example
    /// with hsp_achievement_isAchieved.
    /// </summary>
    public static string hsp_achievement_getAchievedIconURL(int achievementNum)
    {   return _activityClass.CallStatic<string>("hsp_achievement_getAchievedIconURL", achievementNum);   }
    /// <summary>
    /// Counterpart of the achieved icon getter, for an achievement not yet achieved.
    /// </summary>
    public static string hsp_achievement_getUnachievedIconURL(int achievementNum)
    {   return _activityClass.CallStatic<string>("hsp_achievement_getUnachievedIconURL", achievementNum);   }
    /// <summary>
    /// The Java boolean comes back as a C# bool.
    /// </summary>
    public static bool hsp_achievement_isAchieved(int achievementNum)
    {   return _activityClass.CallStatic<bool>("hsp_achievement_isAchieved", achievementNum);   }

    /// <summary>
    /// Returns nothing; handlerNum is passed along so the answer can be matched to the callback
    /// stored under it. The answer is parsed by
    /// hsp_achievement_loadAchievements_onAchievementsLoad. memberNo is a C# long, passed as a Java
    /// long.
    /// </summary>
    public static void hsp_achievement_loadAchievements(int gameNo, long memberNo, int handlerNum)
    {   _activityClass.CallStatic("hsp_achievement_loadAchievements", gameNo, memberNo, handlerNum);   }
    /// <summary>
    /// Asynchronous, like the load above; its answer payload carries only counts and a result,
    /// parsed by hsp_achievement_loadAchievedInfo_onAchievedInfoLoad.
    /// </summary>
    public static void hsp_achievement_loadAchievedInfo(int gameNo, long memberNo, int handlerNum)
    {   _activityClass.CallStatic("hsp_achievement_loadAchievedInfo", gameNo, memberNo, handlerNum);   }
    /// <summary>
    /// Reports by achievement ID string, not by an achievement object number.
    /// </summary>
    public static void hsp_achievement_reportAchievement(string achievementID, int handlerNum)
    {   _activityClass.CallStatic("hsp_achievement_reportAchievement", achievementID, handlerNum);   }

    //***************************************************************************************************
    //Bip
    //***************************************************************************************************

    public static void hsp_bip_reportGameMetaInfo(string type, String[] keys, String[] values, int handlerNum)
    {   _activityClass.CallStatic("hsp_bip_reportGameMetaInfo", type, keys, values, handlerNum);   }
    /// <summary>
    /// The step is passed as a plain int; its meaning is defined on the native side.
    /// </summary>
    public static void hsp_bip_reportInflowStep(int step, int handlerNum)
    {   _activityClass.CallStatic("hsp_bip_reportInflowStep", step, handlerNum);   }
    /// <summary>
    /// Carries nothing but the handler number; the answer holds only a result number.
    /// </summary>
    public static void hsp_bip_reportConnectedInfo(int handlerNum)
    {   _activityClass.CallStatic("hsp_bip_reportConnectedInfo", handlerNum);   }

    //***************************************************************************************************
    //CGP
    //***************************************************************************************************

    public static bool hsp_cgp_checkPromotion(int handlerNum)
    {   return _activityClass.CallStatic<bool>("hsp_cgp_checkPromotion", handlerNum);   }
    /// <summary>
    /// Returns an int, the kind of number the hsp_promotionInfo_ getters take.
    /// </summary>
    public static int hsp_cgp_getPromotionInfo()
    {   return _activityClass.CallStatic<int>("hsp_cgp_getPromotionInfo");   }
    /// <summary>
    /// Synchronous, unlike hsp_cgp_checkPromotion; the bool comes straight from the Java return
    /// value.
    /// </summary>
    public static bool hsp_cgp_launchPromotion()
    {   return _activityClass.CallStatic<bool>("hsp_cgp_launchPromotion");   }
    /// <summary>
    /// Synchronous bool result, with no callback involved.
    /// </summary>
    public static bool hsp_cgp_completePromotion()
    {   return _activityClass.CallStatic<bool>("hsp_cgp_completePromotion");   }

    //***************************************************************************************************
    //Configuration
    //***************************************************************************************************

    public static bool hsp_configuration_isEnforcedDeviceLogin()
    {   return _activityClass.CallStatic<bool>("hsp_configuration_isEnforcedDeviceLogin");   }
    /// <summary>
    /// Configuration getters in this group read values synchronously from the Java side; none of
    /// them uses a handler number.
    /// </summary>
    public static bool hsp_configuration_isRealLaunchingZone()
    {   return _activityClass.CallStatic<bool>("hsp_configuration_isRealLaunchingZone");   }
    /// <summary>
    /// Returned as a Java long; the unit is whatever the Java side uses, and the matching setter
    /// takes the same unit.
    /// </summary>
    public static long hsp_configuration_getHeartBeatTimeInterval()
    {   return _activityClass.CallStatic<long>("hsp_configuration_getHeartBeatTimeInterval");   }
    /// <summary>
    /// Looks up a free-form configuration entry by key; pairs with
    /// hsp_configuration_setConfigurationItem.
    /// </summary>
    public static string hsp_configuration_getConfigurationItem(string key)
    {   return _activityClass.CallStatic<string>("hsp_configuration_getConfigurationItem", key);   }
    /// <summary>
    /// Read back as a plain string, the same form the matching setter passes in.
    /// </summary>
    public static string hsp_configuration_getLaunchingZone()
    {   return _activityClass.CallStatic<string>("hsp_configuration_getLaunchingZone");   }
    /// <summary>
    /// Plain string value, written by hsp_configuration_setAddressLaunching.
    /// </summary>
    public static string hsp_configuration_getAddressLaunching()
    {   return _activityClass.CallStatic<string>("hsp_configuration_getAddressLaunching");   }
    /// <summary>
    /// Long value, pairs with hsp_configuration_setLncRefreshTimeInterval.
    /// </summary>
    public static long hsp_configuration_getLncRefreshTimeInterval()
    {   return _activityClass.CallStatic<long>("hsp_configuration_getLncRefreshTimeInterval");    }
    /// <summary>
    /// The debug level travels as a string in both directions.
    /// </summary>
    public static string hsp_configuration_getDebugLevel()
    {   return _activityClass.CallStatic<string>("hsp_configuration_getDebugLevel");   }
    /// <summary>
    /// Locale as a string, as set by hsp_configuration_setLocale.
    /// </summary>
    public static string hsp_configuration_getLocale()
    {   return _activityClass.CallStatic<string>("hsp_configuration_getLocale");   }
    /// <summary>
    /// Market code as a string, as set by hsp_configuration_setMarketCode.
    /// </summary>
    public static string hsp_configuration_getMarketCode()
    {   return _activityClass.CallStatic<string>("hsp_configuration_getMarketCode");   }
    /// <summary>
    /// TCP and HTTP timeouts are separate long values with separate setters.
    /// </summary>
    public static long hsp_configuration_getTimeoutTCP()
    {   return _activityClass.CallStatic<long>("hsp_configuration_getTimeoutTCP");   }
    /// <summary>
    /// Counterpart of the TCP timeout getter, for HTTP.
    /// </summary>
    public static long hsp_configuration_getTimeoutHTTP()
    {   return _activityClass.CallStatic<long>("hsp_configuration_getTimeoutHTTP");   }
    /// <summary>
    /// Each isShowUi getter has a setter below; note that the welcome-message setter is named
    /// setUiWelcomeMessage, without "Show".
    /// </summary>
    public static bool hsp_configuration_isShowUiWelcomeMessage()
    {   return _activityClass.CallStatic<bool>("hsp_configuration_isShowUiWelcomeMessage");   }
    /// <summary>
    /// Flag paired with hsp_configuration_setShowUiVersionCheck.
    /// </summary>
    public static bool hsp_configuration_isShowUiVersionCheck()
    {   return _activityClass.CallStatic<bool>("hsp_configuration_isShowUiVersionCheck");   }
    /// <summary>
    /// Flag paired with hsp_configuration_setShowUiMaintenance.
    /// </summary>
    public static bool hsp_configuration_isShowUiMaintenance()
    {   return _activityClass.CallStatic<bool>("hsp_configuration_isShowUiMaintenance");   }
    /// <summary>
    /// Flag paired with hsp_configuration_setUsePush.
    /// </summary>
    public static bool hsp_configuration_isUsePush()
    {   return _activityClass.CallStatic<bool>("hsp_configuration_isUsePush");   }
    /// <summary>
    /// Flag paired with hsp_configuration_setResendFailedData.
    /// </summary>
    public static bool hsp_configuration_isResendFailedData()
    {   return _activityClass.CallStatic<bool>("hsp_configuration_isResendFailedData");    }

    /// <summary>
    /// Setters in this group return nothing and get no callback, so the caller learns of a rejected
    /// value only by reading it back with the matching getter.
    /// </summary>
    public static void hsp_configuration_setEnforcedDeviceLogin(bool enforcedDeviceLogin)
    {   _activityClass.CallStatic("hsp_configuration_setEnforcedDeviceLogin", enforcedDeviceLogin);   }
    /// <summary>
    /// Takes the same long unit the getter returns.
    /// </summary>
    public static void hsp_configuration_setHeartBeatTimeInterval(long time)
    {   _activityClass.CallStatic("hsp_configuration_setHeartBeatTimeInterval", time);   }
    /// <summary>
    /// Both key and value are strings.
    /// </summary>
    public static void hsp_configuration_setConfigurationItem(string key, string val)
    {   _activityClass.CallStatic("hsp_configuration_setConfigurationItem", key, val);   }
    /// <summary>
    /// Plain string setter.
    /// </summary>
    public static void hsp_configuration_setLaunchingZone(string launchingZone)
    {   _activityClass.CallStatic("hsp_configuration_setLaunchingZone", launchingZone);   }
    /// <summary>
    /// Plain string setter.
    /// </summary>
    public static void hsp_configuration_setAddressLaunching(string addressLaunching)
    {   _activityClass.CallStatic("hsp_configuration_setAddressLaunching", addressLaunching);   }
    /// <summary>
    /// Long setter, same unit as its getter.
    /// </summary>
    public static void hsp_configuration_setLncRefreshTimeInterval(long lncRefreshTimeInterval)
    {   _activityClass.CallStatic("hsp_configuration_setLncRefreshTimeInterval", lncRefreshTimeInterval);   }
    /// <summary>
    /// The level travels as a string, not as a number.
    /// </summary>
    public static void hsp_configuration_setDebugLevel(string debugLevel)
    {   _activityClass.CallStatic("hsp_configuration_setDebugLevel", debugLevel);   }
    /// <summary>
    /// Locale string setter.
    /// </summary>
    public static void hsp_configuration_setLocale(string locale)
    {   _activityClass.CallStatic("hsp_configuration_setLocale", locale);   }
    /// <summary>
    /// Market code string setter.
    /// </summary>
    public static void hsp_configuration_setMarketCode(string marketCode)
    {   _activityClass.CallStatic("hsp_configuration_setMarketCode", marketCode);   }
    /// <summary>
    /// Store id string setter.
    /// </summary>
    public static void hsp_configuration_setStoreId(string storeId)
    {   _activityClass.CallStatic("hsp_configuration_setStoreId", storeId);   }
    /// <summary>
    /// Long setter for the TCP timeout.
    /// </summary>
    public static void hsp_configuration_setTimeoutTCP(long timeoutTCP)
    {   _activityClass.CallStatic("hsp_configuration_setTimeoutTCP", timeoutTCP);   }
    /// <summary>
    /// Long setter for the HTTP timeout.
    /// </summary>
    public static void hsp_configuration_setTimeoutHTTP(long timeoutHTTP)
    {   _activityClass.CallStatic("hsp_configuration_setTimeoutHTTP", timeoutHTTP);   }
    /// <summary>
    /// Java method name lacks "Show", unlike the getter hsp_configuration_isShowUiWelcomeMessage.
    /// </summary>
    public static void hsp_configuration_setUiWelcomeMessage(bool isShowUiWelcomeMessage)
    {   _activityClass.CallStatic("hsp_configuration_setUiWelcomeMessage", isShowUiWelcomeMessage);   }
    /// <summary>
    /// Bool setter read back by hsp_configuration_isShowUiVersionCheck.
    /// </summary>
    public static void hsp_configuration_setShowUiVersionCheck(bool isShowUiVersionCheck)
    {   _activityClass.CallStatic("hsp_configuration_setShowUiVersionCheck", isShowUiVersionCheck);   }
    /// <summary>
    /// Bool setter read back by hsp_configuration_isShowUiMaintenance.
    /// </summary>
    public static void hsp_configuration_setShowUiMaintenance(bool isShowUiMaintenance)
    {   _activityClass.CallStatic("hsp_configuration_setShowUiMaintenance", isShowUiMaintenance);   }
    /// <summary>
    /// Bool setter read back by hsp_configuration_isUsePush.
    /// </summary>
    public static void hsp_configuration_setUsePush(bool isUsePush)
    {   _activityClass.CallStatic("hsp_configuration_setUsePush", isUsePush);   }
    /// <summary>
    /// Bool setter read back by hsp_configuration_isResendFailedData.
    /// </summary>
    public static void hsp_configuration_setResendFailedData(bool isResendFailedData)
    {   _activityClass.CallStatic("hsp_configuration_setResendFailedData", isResendFailedData);   }

    //***************************************************************************************************
    //Core
    //***************************************************************************************************

    public static bool hsp_core_createInstance(int gameNo, string gameId, string gameVersion, string cbGameObject)
    {   return _activityClass.CallStatic<bool>("hsp_core_createInstance", gameNo, gameId, gameVersion, cbGameObject);   }
    /// <summary>
    /// Returns an object number, not the properties themselves.
    /// </summary>
    public static int hsp_core_getServiceProperties()
    {   return _activityClass.CallStatic<int>("hsp_core_getServiceProperties");    }
    /// <summary>
    /// Synchronous read of the game number the instance was created with in
    /// hsp_core_createInstance.
    /// </summary>
    public static int hsp_core_getGameNo()
    {   return _activityClass.CallStatic<int>("hsp_core_getGameNo");   }
    /// <summary>
    /// Game ID string given to hsp_core_createInstance.
    /// </summary>
    public static string hsp_core_getGameID()
    {   return _activityClass.CallStatic<string>("hsp_core_getGameID");   }
    /// <summary>
    /// Game version string given to hsp_core_createInstance.
    /// </summary>
    public static string hsp_core_getGameVersion()
    {   return _activityClass.CallStatic<string>("hsp_core_getGameVersion");   }
    /// <summary>
    /// Returns the current ticket string from the Java side.
    /// </summary>
    public static string hsp_core_getTicket()
    {   return _activityClass.CallStatic<string>("hsp_core_getTicket");   }
    /// <summary>
    /// The state comes back as a raw int; any enum mapping happens in the caller.
    /// </summary>
    public static int hsp_core_getState()
    {   return _activityClass.CallStatic<int>("hsp_core_getState");   }
    /// <summary>
    /// Member number as a Java long; GetProfileImageURL reads the same value through HSPCore for
    /// its userNo parameter.
    /// </summary>
    public static long hsp_core_getMemberNo()
    {   return _activityClass.CallStatic<long>("hsp_core_getMemberNo");   }

    /// <summary>
    /// manualLogin is passed as a Java boolean; the answer payload, parsed by
    /// hsp_core_login_onLogin, carries a result and an adult-verification flag.
    /// </summary>
    public static void hsp_core_login(bool manualLogin, int handlerNum)
    {   _activityClass.CallStatic("hsp_core_login", manualLogin, handlerNum);   }
    /// <summary>
    /// Asynchronous; the answer holds only a result number.
    /// </summary>
    public static void hsp_core_logout(int handlerNum)
    {   _activityClass.CallStatic("hsp_core_logout", handlerNum);   }
    
    /// <summary>
    /// Asynchronous; the answer holds only a result number.
    /// </summary>
    public static void hsp_core_suspend(int handlerNum)
    {   _activityClass.CallStatic("hsp_core_suspend", handlerNum);   }
    
    /// <summary>
    /// Asynchronous, unlike hsp_test_resetAccount, which has no handler number.
    /// </summary>
    public static void hsp_core_resetAccount(int handlerNum)
    {   _activityClass.CallStatic("hsp_core_resetAccount", handlerNum); }

    /// <summary>
    /// Asynchronous; the answer, parsed by hsp_core_requestMappingToAccount_onIdpIDMap, holds only
    /// a result number.
    /// </summary>
    public static void hsp_core_requestMappingToAccount(int handlerNum)
    {   _activityClass.CallStatic("hsp_core_requestMappingToAccount", handlerNum); }

	/// <summary>
	/// Asynchronous; the answer carries a timestamp string that
	/// hsp_core_requestServerUTC_onServerUTCReceive parses into a DateTime.
	/// </summary>
	public static void hsp_core_requestServerUTC(int handlerNum)
    {   _activityClass.CallStatic("hsp_core_requestServerUTC", handlerNum);  }

    //***************************************************************************************************
    //Detailed_Profile
    //***************************************************************************************************

    public static string hsp_detailedProfile_toString(int detailedProfileNum)
    {   return _activityClass.CallStatic<string>("hsp_detailedProfile_toString", detailedProfileNum);  }
    /// <summary>
    /// Getters in this group take a number of the kind hsp_profile_getDetailedProfile returns or
    /// hsp_profile_loadDetailedProfile_onDetailedProfileLoad wraps in HSPDetailedProfile.
    /// </summary>
    public static bool hsp_detailedProfile_isAdmin(int detailedProfileNum)
    {   return _activityClass.CallStatic<bool>("hsp_detailedProfile_isAdmin", detailedProfileNum);   }
    /// <summary>
    /// The relation from me and the relation to me are separate calls and may differ; both come
    /// back as raw ints.
    /// </summary>
    public static int hsp_detailedProfile_getRelationTypeFromMe(int detailedProfileNum)
    {   return _activityClass.CallStatic<int>("hsp_detailedProfile_getRelationTypeFromMe", detailedProfileNum);   }
    /// <summary>
    /// Raw int, the reverse direction of the previous getter.
    /// </summary>
    public static int hsp_detailedProfile_getRelationTypeToMe(int detailedProfileNum)
    {   return _activityClass.CallStatic<int>("hsp_detailedProfile_getRelationTypeToMe", detailedProfileNum);   }
    /// <summary>
    /// Bool read synchronously from the Java side.
    /// </summary>
    public static bool hsp_detailedProfile_isNicknameChanged(int detailedProfileNum)
    {   return _activityClass.CallStatic<bool>("hsp_detailedProfile_isNicknameChanged", detailedProfileNum);  }
    /// <summary>
    /// Raw int age.
    /// </summary>
    public static int hsp_detailedProfile_getAge(int detailedProfileNum)
    {   return _activityClass.CallStatic<int>("hsp_detailedProfile_getAge", detailedProfileNum);   }
    /// <summary>
    /// Gender comes back as a raw int;
    /// hsp_myProfile_addMyProfileChangeListener_onMyProfileGenderChange casts the same kind of int
    /// to HSPGender.
    /// </summary>
    public static int hsp_detailedProfile_getGender(int detailedProfileNum)
    {   return _activityClass.CallStatic<int>("hsp_detailedProfile_getGender", detailedProfileNum);   }
    /// <summary>
    /// String read directly from the Java side.
    /// </summary>
    public static string hsp_detailedProfile_getTodayWords(int detailedProfileNum)
    {   return _activityClass.CallStatic<string>("hsp_detailedProfile_getTodayWords", detailedProfileNum);  }
    /// <summary>
    /// Exposure flag, set for one's own profile by hsp_myProfile_confirmToExposeAge.
    /// </summary>
    public static bool hsp_detailedProfile_isAgeExposed(int detailedProfileNum)
    {   return _activityClass.CallStatic<bool>("hsp_detailedProfile_isAgeExposed", detailedProfileNum);    }
    /// <summary>
    /// Exposure flag, set for one's own profile by hsp_myProfile_confirmToExposeGender.
    /// </summary>
    public static bool hsp_detailedProfile_isGenderExposed(int detailedProfileNum)
    {   return _activityClass.CallStatic<bool>("hsp_detailedProfile_isGenderExposed", detailedProfileNum);    }
    /// <summary>
    /// The count is per punishment type, which is passed as an int alongside the profile number.
    /// </summary>
    public static int hsp_detailedProfile_getPunishmentCount(int detailedProfileNum, int type)
    {   return _activityClass.CallStatic<int>("hsp_detailedProfile_getPunishmentCount", detailedProfileNum, type);    }
    /// <summary>
    /// The end date comes back as a string; no parsing is done here.
    /// </summary>
    public static string hsp_detailedProfile_getPunishmentEndDate(int detailedProfileNum, int type)
    {   return _activityClass.CallStatic<string>("hsp_detailedProfile_getPunishmentEndDate", detailedProfileNum, type);    }
    /// <summary>
    /// The identity-provider code selects which ID is checked, so one profile can expose some IDs
    /// and hide others.
    /// </summary>
    public static bool hsp_detailedProfile_isIdpIDExposed(int detailedProfileNum, int code)
    {   return _activityClass.CallStatic<bool>("hsp_detailedProfile_isIdpIDExposed", detailedProfileNum, code);   }
    /// <summary>
    /// Same code parameter as the exposure check above.
    /// </summary>
    public static string hsp_detailedProfile_getIdpID(int detailedProfileNum, int code)
    {   return _activityClass.CallStatic<string>("hsp_detailedProfile_getIdpID", detailedProfileNum, code);   }
    /// <summary>
    /// The list comes back as one string; splitting it is left to the caller.
    /// </summary>
    public static string hsp_detailedProfile_getPlayedGameNoList(int detailedProfileNum)
    {   return _activityClass.CallStatic<string>("hsp_detailedProfile_getPlayedGameNoList", detailedProfileNum);    }
    /// <summary>
    /// Free-form string, written for one's own profile by hsp_myProfile_reportGameUserData.
    /// </summary>
    public static string hsp_detailedProfile_getGameUserData(int detailedProfileNum)
    {   return _activityClass.CallStatic<string>("hsp_detailedProfile_getGameUserData", detailedProfileNum);    }

    //***************************************************************************************************
    //Game
    //***************************************************************************************************

    public static string hsp_game_toString(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_toString", gameNum);  }
    /// <summary>
    /// Getters in this group take a number of the kind hsp_game_loadGames_onGamesLoad wraps in
    /// HSPGame.
    /// </summary>
    public static int hsp_game_getGameNo(int gameNum)
    {   return _activityClass.CallStatic<int>("hsp_game_getGameNo", gameNum);   }
    /// <summary>
    /// Game ID string of the game behind gameNum.
    /// </summary>
    public static string hsp_game_getGameID(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_getGameID", gameNum);   }
    /// <summary>
    /// Game name string of the game behind gameNum.
    /// </summary>
    public static string hsp_game_getGameName(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_getGameName", gameNum);   }
    /// <summary>
    /// Icon URL string of the game behind gameNum.
    /// </summary>
    public static string hsp_game_getGameIconURL(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_getGameIconURL", gameNum);   }
    /// <summary>
    /// The status code is a string here, not an int.
    /// </summary>
    public static string hsp_game_getStatusCode(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_getStatusCode", gameNum);    }
    /// <summary>
    /// Admin member number comes back as a Java long.
    /// </summary>
    public static long hsp_game_getAdminMemberNo(int gameNum)
    {   return _activityClass.CallStatic<long>("hsp_game_getAdminMemberNo", gameNum);   }
    /// <summary>
    /// Redirection URL string of the game behind gameNum.
    /// </summary>
    public static string hsp_game_getRedirectionURL(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_getRedirectionURL", gameNum);   }
    /// <summary>
    /// Bundle ID string of the game behind gameNum.
    /// </summary>
    public static string hsp_game_getBundleID(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_getBundleID", gameNum);   }
    /// <summary>
    /// Custom URL string of the game behind gameNum.
    /// </summary>
    public static string hsp_game_getCustomURL(int gameNum)
    {   return _activityClass.CallStatic<string>("hsp_game_getCustomURL", gameNum);   }
    /// <summary>
    /// Synchronous bool, with no handler number involved.
    /// </summary>
    public static bool hsp_game_isSupported(int gameNum)
    {   return _activityClass.CallStatic<bool>("hsp_game_isSupported", gameNum);   }
    /// <summary>
    /// Synchronous bool, with no handler number involved.
    /// </summary>
    public static bool hsp_game_isInstalled(int gameNum)
    {   return _activityClass.CallStatic<bool>("hsp_game_isInstalled", gameNum);   }

    /// <summary>
    /// The three launch methods take the same requesterURI and return the Java bool directly, with
    /// no callback.
    /// </summary>
    public static bool hsp_game_launchApp(int gameNum, string requesterURI)
    {   return _activityClass.CallStatic<bool>("hsp_game_launchApp", gameNum, requesterURI);   }
    /// <summary>
    /// Same arguments as hsp_game_launchApp, opening the store instead.
    /// </summary>
    public static bool hsp_game_launchStore(int gameNum, string requesterURI)
    {   return _activityClass.CallStatic<bool>("hsp_game_launchStore", gameNum, requesterURI);   }
    /// <summary>
    /// Combined form of the two launch calls above.
    /// </summary>
    public static bool hsp_game_launchAppOrStore(int gameNum, string requesterURI)
    {   return _activityClass.CallStatic<bool>("hsp_game_launchAppOrStore", gameNum, requesterURI);   }
    /// <summary>
    /// index and count select a range of games; the answer goes through
    /// hsp_game_loadGames_onGamesLoad.
    /// </summary>
    public static void hsp_game_loadGames(int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_game_loadGames", index, count, handlerNum);   }
    /// <summary>
    /// Calls the same Java method name as hsp_game_loadGames, but with an int array. The Java
    /// overload is chosen by argument types, so an int[] selects a different Java method than two
    /// ints.
    /// </summary>
    public static void hsp_game_loadGames2(int[] gameNos, int handlerNum)
    {   _activityClass.CallStatic("hsp_game_loadGames", gameNos, handlerNum);   }

    //***************************************************************************************************
    //Game_Log
    //***************************************************************************************************

    public static string hsp_gameLog_toString(int gameLogNum)
    {   return _activityClass.CallStatic<string>("hsp_gameLog_toString", gameLogNum);   }
    /// <summary>
    /// Getters in this group take a number of the kind hsp_gameLog_loadGameLogs_onGameLogsLoad
    /// wraps in HSPGameLog.
    /// </summary>
    public static int hsp_gameLog_getGameNo(int gameLogNum)
    {   return _activityClass.CallStatic<int>("hsp_gameLog_getGameNo", gameLogNum);   }
    /// <summary>
    /// Date comes back as a string; no parsing is done here.
    /// </summary>
    public static string hsp_gameLog_getFirstPlayedDate(int gameLogNum)
    {   return _activityClass.CallStatic<string>("hsp_gameLog_getFirstPlayedDate", gameLogNum);   }
    /// <summary>
    /// Date string, in the same form as the first-played date.
    /// </summary>
    public static string hsp_gameLog_getLastPlayedDate(int gameLogNum)
    {   return _activityClass.CallStatic<string>("hsp_gameLog_getLastPlayedDate", gameLogNum);   }

    /// <summary>
    /// Asks for logs of several games for one member in a single call; gameNos becomes a Java int
    /// array.
    /// </summary>
    public static void hsp_gameLog_loadGameLogs(int[] gameNos, long memberNo, int handlerNum)
    {   _activityClass.CallStatic("hsp_gameLog_loadGameLogs", gameNos, memberNo, handlerNum);   }

    //***************************************************************************************************
    //GameMate
    //***************************************************************************************************

	public static void hsp_gameMate_propose(long memberNo, int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_propose", memberNo, handlerNum);	}
	/// <summary>
	/// Propose, accept, reject and remove each take the other member's number as a long; each
	/// answer holds only a result number.
	/// </summary>
	public static void hsp_gameMate_accept(long memberNo, int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_accept", memberNo, handlerNum);	}
	/// <summary>
	/// Same shape as accept: member number plus handler number.
	/// </summary>
	public static void hsp_gameMate_reject(long memberNo, int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_reject", memberNo, handlerNum);	}
	/// <summary>
	/// Same shape as accept: member number plus handler number.
	/// </summary>
	public static void hsp_gameMate_remove(long memberNo, int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_remove", memberNo, handlerNum);	}
	/// <summary>
	/// The answer is a list of long member numbers, parsed by
	/// hsp_gameMate_querySentProposals_onSentGameMateProposalsReceive.
	/// </summary>
	public static void hsp_gameMate_querySentProposals(int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_querySentProposals", handlerNum);	}
	/// <summary>
	/// The answer is a list of long member numbers, like the sent-proposals query.
	/// </summary>
	public static void hsp_gameMate_queryReceivedProposals(int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_queryReceivedProposals", handlerNum);	}
	/// <summary>
	/// The answer is a single count followed by a result number.
	/// </summary>
	public static void hsp_gameMate_queryGameMateCount(int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_queryGameMateCount", handlerNum);	}
	/// <summary>
	/// index and count page through the list; the answer is a list of long member numbers.
	/// </summary>
	public static void hsp_gameMate_queryGameMateList(int index, int count, int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_queryGameMateList", index, count, handlerNum);	}
	/// <summary>
	/// The answer is a relation int that hsp_gameMate_queryRelation_onRelationReceive casts to
	/// HSPGameMateRelationType.
	/// </summary>
	public static void hsp_gameMate_queryRelation(long memberNo, int handlerNum)
	{	_activityClass.CallStatic("hsp_gameMate_queryRelation", memberNo, handlerNum);	}
    
    //***************************************************************************************************
    //Item_Delivery
    //***************************************************************************************************

    public static void hsp_itemDelivery_requestItemDelivery(int handlerNum)
    {   _activityClass.CallStatic("hsp_itemDelivery_requestItemDelivery", handlerNum);   }
    /// <summary>
    /// Synchronous bool. transactionId and the item sequences are the values
    /// hsp_itemDelivery_requestItemDelivery_onRequestItemDelivery reads into its transaction id and
    /// HSPItemInfo entries.
    /// </summary>
    public static bool hsp_itemDelivery_finishItemDelivery(long transactionId, long[] itemSequenceList)
    {   return _activityClass.CallStatic<bool>("hsp_itemDelivery_finishItemDelivery", transactionId, itemSequenceList);   }

    //***************************************************************************************************
    //LINE
    //***************************************************************************************************

    public static bool hsp_line_isInstalled()
    {   return _activityClass.CallStatic<bool>("hsp_line_isInstalled");   }
    /// <summary>
    /// LINE checks in this group are synchronous bool reads, with no handler numbers.
    /// </summary>
    public static bool hsp_line_canAuthorize()
    {   return _activityClass.CallStatic<bool>("hsp_line_canAuthorize");        }
    /// <summary>
    /// Synchronous bool read, with no handler number.
    /// </summary>
    public static bool hsp_line_isAccountAuthorized()
    {   return _activityClass.CallStatic<bool>("hsp_line_isAccountAuthorized");     }
    /// <summary>
    /// Fire-and-forget: no return value and no callback.
    /// </summary>
    public static void hsp_line_launchStore()
    {   _activityClass.CallStatic("hsp_line_launchStore");     }
    /// <summary>
    /// Fire-and-forget: no return value and no callback.
    /// </summary>
    public static void hsp_line_launchLine()
    {   _activityClass.CallStatic("hsp_line_launchLine");       }

    /// <summary>
    /// The bool is the Java return value; no callback is involved.
    /// </summary>
    public static bool hsp_line_sendTextMessage(string text)
    {   return _activityClass.CallStatic<bool>("hsp_line_sendTextMessage", text);   }
    /// <summary>
    /// Takes a single string parameter, named text, just like the text message call.
    /// </summary>
    public static bool hsp_line_sendImageMessage(string text)
    {   return _activityClass.CallStatic<bool>("hsp_line_sendImageMessage", text);      }
    /// <summary>
    /// Receivers are addressed by LINE mid strings; the answer, which holds only a result number,
    /// goes through hsp_line_sendAppLinkMessageWithMid_onMessageSend.
    /// </summary>
    public static void hsp_line_sendAppLinkMessageWithMid(string[] receiverMids, string text, string previewUrl, string subText, string altText,
        string linkText, string iLinkUri, string aLinkUri, int handlerNum)
    {   _activityClass.CallStatic("hsp_line_sendAppLinkMessageWithMid", receiverMids, text, previewUrl, subText, altText, linkText, iLinkUri, aLinkUri, handlerNum);   }
    /// <summary>
    /// Same message fields as the mid form, with receivers given as long member numbers; both
    /// answers use the HSPSendAppLinkMessageCB callback type.
    /// </summary>
    public static void hsp_line_sendAppLinkMessageWithMemberNo(long[] receiverMemberNos, string text, string previewUrl, string subText, string altText,
        string linkText, string iLinkUri, string aLinkUri, int handlerNum)
    {   _activityClass.CallStatic("hsp_line_sendAppLinkMessageWithMemberNo", receiverMemberNos, text, previewUrl, subText, altText, linkText, iLinkUri, aLinkUri, handlerNum);   }

    /// <summary>
    /// offset and count page through friends; the answer echoes an offset after the friend list.
    /// </summary>
    public static void hsp_line_queryLineFriends(int offset, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_line_queryLineFriends", offset, count, handlerNum);   }
    /// <summary>
    /// The answer pairs each member number with a mid string, parsed into a dictionary by
    /// hsp_line_queryMids_onMidsReceive.
    /// </summary>
    public static void hsp_line_queryMids(long[] memberNos, int handlerNum)
    {   _activityClass.CallStatic("hsp_line_queryMids", memberNos, handlerNum);     }

    //***************************************************************************************************
    //Message
    //***************************************************************************************************

    public static string hsp_message_toString(int messageNum)
    {   return _activityClass.CallStatic<string>("hsp_message_toString", messageNum);   }

    /// <summary>
    /// Getters in this group take a number of the kind wrapped in HSPMessage by the message
    /// callbacks.
    /// </summary>
    public static long hsp_message_getMessageNo(int messageNum)
    {   return _activityClass.CallStatic<long>("hsp_message_getMessageNo", messageNum);   }
    /// <summary>
    /// Member numbers come back as Java longs.
    /// </summary>
    public static long hsp_message_getSenderMemberNo(int messageNum)
    {   return _activityClass.CallStatic<long>("hsp_message_getSenderMemberNo", messageNum);   }
    /// <summary>
    /// Member number as a Java long.
    /// </summary>
    public static long hsp_message_getReceiverMemberNo(int messageNum)
    {   return _activityClass.CallStatic<long>("hsp_message_getReceiverMemberNo", messageNum);   }
    /// <summary>
    /// Content type comes back as a raw int.
    /// </summary>
    public static int hsp_message_getContentType(int messageNum)
    {   return _activityClass.CallStatic<int>("hsp_message_getContentType", messageNum);        }
    /// <summary>
    /// String read directly from the Java side.
    /// </summary>
    public static string hsp_message_getContent(int messageNum)
    {   return _activityClass.CallStatic<string>("hsp_message_getContent", messageNum);   }
    /// <summary>
    /// The date comes back as a string; no parsing is done here.
    /// </summary>
    public static string hsp_message_getSendedDate(int messageNum)
    {   return _activityClass.CallStatic<string>("hsp_message_getSendedDate", messageNum);   }
    /// <summary>
    /// Synchronous bool read.
    /// </summary>
    public static bool hsp_message_isSenderAdmin(int messageNum)
    {   return _activityClass.CallStatic<bool>("hsp_message_isSenderAdmin", messageNum);   }
    /// <summary>
    /// Synchronous bool read.
    /// </summary>
    public static bool hsp_message_isReceiverAdmin(int messageNum)
    {   return _activityClass.CallStatic<bool>("hsp_message_isReceiverAdmin", messageNum);   }

    /// <summary>
    /// messageNo is a long message number, not an object number; count limits how many messages
    /// come back.
    /// </summary>
    public static void hsp_message_loadMessagesFromMessageNo(long messageNo, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_message_loadMessagesFromMessageNo", messageNo, count, handlerNum);   }
    /// <summary>
    /// The answer is a count followed by a result number.
    /// </summary>
    public static void hsp_message_queryNewMessageCount(int handlerNum)
    {   _activityClass.CallStatic("hsp_message_queryNewMessageCount", handlerNum);   }
    /// <summary>
    /// Same answer shape as the new-message count.
    /// </summary>
    public static void hsp_message_queryNewNoticeCount(int handlerNum)
    {   _activityClass.CallStatic("hsp_message_queryNewNoticeCount", handlerNum);   }
    /// <summary>
    /// The answer carries the sent message as an object number, wrapped in HSPMessage by
    /// hsp_message_sendTextMessage_onMessageSend.
    /// </summary>
    public static void hsp_message_sendTextMessage(long memberNo, string text, int handlerNum)
    {   _activityClass.CallStatic("hsp_message_sendTextMessage", memberNo, text, handlerNum);   }
    /// <summary>
    /// Data goes out as a raw byte array converted to a Java byte array. Incoming packets arrive
    /// instead as a base64 string, which hsp_message_addPacketReceiveListener_onPacketReceive
    /// decodes.
    /// </summary>
    public static void hsp_message_sendPacket(long memberNo, int type, byte[] data, int handlerNum)
    {   _activityClass.CallStatic("hsp_message_sendPacket", memberNo, type, data, handlerNum);   }
    /// <summary>
    /// keys and values are separate string arrays passed as is; nothing here checks that their
    /// lengths match.
    /// </summary>
    public static void hsp_message_sendPushNotification(long memberNo, string message, string[] keys, string[] values, int handlerNum)
    {   _activityClass.CallStatic("hsp_message_sendPushNotification", memberNo, message, keys, values, handlerNum);  }

    //***************************************************************************************************
    //My_Profile
    //***************************************************************************************************

    public static string hsp_myProfile_toString(int myProfileNum)
    {   return _activityClass.CallStatic<string>("hsp_myProfile_toString", myProfileNum);   }
    /// <summary>
    /// Getters in this group take a number of the kind hsp_myProfile_loadMyProfile_onMyProfileLoad
    /// wraps in HSPMyProfile.
    /// </summary>
    public static string hsp_myProfile_getDrametorID(int myProfileNum)
    {   return _activityClass.CallStatic<string>("hsp_myProfile_getDrametorID", myProfileNum);   }
    /// <summary>
    /// Synchronous bool; it changes through hsp_myProfile_confirmToUseAddressbook.
    /// </summary>
    public static bool hsp_myProfile_useAddressBook(int myProfileNum)
    {   return _activityClass.CallStatic<bool>("hsp_myProfile_useAddressBook", myProfileNum);   }
    /// <summary>
    /// Phone number as a string.
    /// </summary>
    public static string hsp_myProfile_getPhoneNo(int myProfileNum)
    {   return _activityClass.CallStatic<string>("hsp_myProfile_getPhoneNo", myProfileNum);     }

    /// <summary>
    /// The answer carries the profile as an object number, followed by a result number.
    /// </summary>
    public static void hsp_myProfile_loadMyProfile(int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_loadMyProfile", handlerNum);   }
    /// <summary>
    /// The report methods in this group take the profile object number as well as the new value;
    /// each answer holds only a result number.
    /// </summary>
    public static void hsp_myProfile_reportNickname(int myProfileNum, string nickname, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_reportNickname", myProfileNum, nickname, handlerNum);   }
    /// <summary>
    /// Same shape as the nickname report: profile number, value, handler number.
    /// </summary>
    public static void hsp_myProfile_reportTodayWords(int myProfileNum, string todayWords, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_reportTodayWords", myProfileNum, todayWords, handlerNum);   }
    /// <summary>
    /// No value to pass, only the profile and handler numbers.
    /// </summary>
    public static void hsp_myProfile_deleteProfileImage(int myProfileNum, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_deleteProfileImage", myProfileNum, handlerNum);   }
    /// <summary>
    /// Sends to the Java method named hsp_myProfile_requestCertificationNo with three arguments.
    /// </summary>
    public static void hsp_myProfile_requestCertificationNo(int myProfileNum, string phoneNo, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_requestCertificationNo", myProfileNum, phoneNo, handlerNum);   }
    /// <summary>
    /// Reaches the same Java method name as the previous call, with an extra email string; the Java
    /// overload is chosen by the four-argument signature.
    /// </summary>
    public static void hsp_myProfile_requestCertificationNo2(int myProfileNum, string phoneNo, string email, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_requestCertificationNo", myProfileNum, phoneNo, email, handlerNum);   }
    /// <summary>
    /// The certification number is passed as an int.
    /// </summary>
    public static void hsp_myProfile_reportPhoneNo(int myProfileNum, int certificationNo, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_reportPhoneNo", myProfileNum, certificationNo, handlerNum);   }
    /// <summary>
    /// Year, month and day travel as three separate ints. The change listener later receives a
    /// single int named yearMonth.
    /// </summary>
    public static void hsp_myProfile_reportBirthDate(int myProfileNum, int year, int month, int day, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_reportBirthDate", myProfileNum, year, month, day, handlerNum);   }
    /// <summary>
    /// Gender is passed as a raw int.
    /// </summary>
    public static void hsp_myProfile_reportGender(int myProfileNum, int gender, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_reportGender", myProfileNum, gender, handlerNum);   }
    /// <summary>
    /// The identity-provider code says which ID the string belongs to.
    /// </summary>
    public static void hsp_myProfile_reportIdpID(int myProfileNum, int idpCode, string id, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_reportIdpID", myProfileNum, idpCode, id, handlerNum);   }
    /// <summary>
    /// Free-form string stored as game user data.
    /// </summary>
    public static void hsp_myProfile_reportGameUserData(int myProfileNum, string gameUserData, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_reportGameUserData", myProfileNum, gameUserData, handlerNum);   }
    /// <summary>
    /// Each confirm call sends a bool; its answer holds only a result number.
    /// </summary>
    public static void hsp_myProfile_confirmToExposeOnline(int myProfileNum, bool confirm, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_confirmToExposeOnline", myProfileNum, confirm, handlerNum);   }
    /// <summary>
    /// Same shape as the online confirmation.
    /// </summary>
    public static void hsp_myProfile_confirmToExposeAge(int myProfileNum, bool confirm, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_confirmToExposeAge", myProfileNum, confirm, handlerNum);   }
    /// <summary>
    /// Same shape as the online confirmation.
    /// </summary>
    public static void hsp_myProfile_confirmToExposeGender(int myProfileNum, bool confirm, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_confirmToExposeGender", myProfileNum, confirm, handlerNum);   }
    /// <summary>
    /// Adds the identity-provider code, so exposure is confirmed per provider.
    /// </summary>
    public static void hsp_myProfile_confirmToExposeIdpID(int myProfileNum, int idpCode, bool confirm, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_confirmToExposeIdpID", myProfileNum, idpCode, confirm, handlerNum);   }
    /// <summary>
    /// Changes the value read by hsp_myProfile_useAddressBook.
    /// </summary>
    public static void hsp_myProfile_confirmToUseAddressbook(int myProfileNum, bool confirm, int handlerNum)
    {   _activityClass.CallStatic("hsp_myProfile_confirmToUseAddressbook", myProfileNum, confirm, handlerNum);      }

    //***************************************************************************************************
    //Payment
    //***************************************************************************************************

    public static bool hsp_payment_purchase(string productId, int handlerNum)
    {   return _activityClass.CallStatic<bool>("hsp_payment_purchase", productId, handlerNum);   }
    /// <summary>
    /// Both purchase forms return the Java bool at once and also report later through a handler
    /// number; the second names a receiver member number.
    /// </summary>
    public static bool hsp_payment_purchase2(string productId, long receiverMemberNo, int handlerNum)
    {   return _activityClass.CallStatic<bool>("hsp_payment_purchase2", productId, receiverMemberNo, handlerNum);  }
    /// <summary>
    /// Synchronous bool, with no callback involved.
    /// </summary>
    public static bool hsp_payment_closePaymentService()
    {   return _activityClass.CallStatic<bool>("hsp_payment_closePaymentService");  }

    //***************************************************************************************************
    //Profile
    //***************************************************************************************************

    public static string hsp_profile_toString(int profileNum)
    {   return _activityClass.CallStatic<string>("hsp_profile_toString", profileNum);   }
    /// <summary>
    /// Getters in this group take a number of the kind hsp_profile_loadProfiles_onProfilesLoad
    /// wraps in HSPProfile.
    /// </summary>
    public static long hsp_profile_getMemberNo(int profileNum)
    {   return _activityClass.CallStatic<long>("hsp_profile_getMemberNo", profileNum);   }
    /// <summary>
    /// Nickname string of the profile behind profileNum.
    /// </summary>
    public static string hsp_profile_getNickname(int profileNum)
    {   return _activityClass.CallStatic<string>("hsp_profile_getNickname", profileNum);   }
    /// <summary>
    /// Synchronous bool read.
    /// </summary>
    public static bool hsp_profile_isValid(int profileNum)
    {   return _activityClass.CallStatic<bool>("hsp_profile_isValid", profileNum);   }
    /// <summary>
    /// Synchronous bool read.
    /// </summary>
    public static bool hsp_profile_isOnlineExposed(int profileNum)
    {   return _activityClass.CallStatic<bool>("hsp_profile_isOnlineExposed", profileNum);   }
    /// <summary>
    /// The date comes back as a string; no parsing is done here.
    /// </summary>
    public static string hsp_profile_getLastLoginDate(int profileNum)
    {   return _activityClass.CallStatic<string>("hsp_profile_getLastLoginDate", profileNum);   }
    /// <summary>
    /// Game number as a raw int.
    /// </summary>
    public static int hsp_profile_getRecentPlayedGameNo(int profileNum)
    {   return _activityClass.CallStatic<int>("hsp_profile_getRecentPlayedGameNo", profileNum);     }
    /// <summary>
    /// Returns an object number that the hsp_detailedProfile_ getters take, without loading
    /// anything asynchronously.
    /// </summary>
    public static int hsp_profile_getDetailedProfile(int profileNum)
    {   return _activityClass.CallStatic<int>("hsp_profile_getDetailedProfile", profileNum);    }
    /// <summary>
    /// Asks the Java side for the URL of one loaded profile, unlike GetProfileImageURL, which
    /// builds it in C# from a member number.
    /// </summary>
    public static string hsp_profile_getProfileImageURL(int profileNum, bool isThumbnail)
    {   return _activityClass.CallStatic<string>("hsp_profile_getProfileImageURL", profileNum, isThumbnail);   }

    /// <summary>
    /// The answer is a list of URL strings, in the order the payload gives them.
    /// </summary>
    public static void hsp_profile_requestProfileImageUrls(long[] memberNos, bool isThumbnail, int handlerNum)
    {   _activityClass.CallStatic("hsp_profile_requestProfileImageUrls", memberNos, isThumbnail, handlerNum);   }
    /// <summary>
    /// The answer is a list of profile object numbers.
    /// </summary>
    public static void hsp_profile_loadProfiles(long[] memberNos, int handlerNum)
    {   _activityClass.CallStatic("hsp_profile_loadProfiles", memberNos, handlerNum); }
    /// <summary>
    /// Asynchronous counterpart of hsp_profile_getDetailedProfile; the answer carries a
    /// detailed-profile number and a result.
    /// </summary>
    public static void hsp_profile_loadDetailedProfile(int profileNum, int handlerNum)
    {   _activityClass.CallStatic("hsp_profile_loadDetailedProfile", profileNum, handlerNum);    }

    //***************************************************************************************************
    //Promotion
    //***************************************************************************************************

    public static string hsp_promotionInfo_toString(int promotionInfoNum)
    {   return _activityClass.CallStatic<string>("hsp_promotionInfo_toString", promotionInfoNum);   }
    /// <summary>
    /// Getters in this group take the number returned by hsp_cgp_getPromotionInfo.
    /// </summary>
    public static string hsp_promotionInfo_getEventUrl(int promotionInfoNum)
    {   return _activityClass.CallStatic<string>("hsp_promotionInfo_getEventUrl", promotionInfoNum); }
    /// <summary>
    /// Reward code string of the promotion.
    /// </summary>
    public static string hsp_promotionInfo_getRewardCode(int promotionInfoNum)
    {   return _activityClass.CallStatic<string>("hsp_promotionInfo_getRewardCode", promotionInfoNum); }
    /// <summary>
    /// Reward value as a raw int.
    /// </summary>
    public static int hsp_promotionInfo_getRewardValue(int promotionInfoNum)
    {   return _activityClass.CallStatic<int>("hsp_promotionInfo_getRewardValue", promotionInfoNum); }
    /// <summary>
    /// Promotion ID as a raw int.
    /// </summary>
    public static int hsp_promotionInfo_getPromotionId(int promotionInfoNum)
    {   return _activityClass.CallStatic<int>("hsp_promotionInfo_getPromotionId", promotionInfoNum); }
    /// <summary>
    /// Bubble text string of the promotion.
    /// </summary>
    public static string hsp_promotionInfo_getBubbleText(int promotionInfoNum)
    {   return _activityClass.CallStatic<string>("hsp_promotionInfo_getBubbleText", promotionInfoNum); }
    /// <summary>
    /// Button URL string of the promotion.
    /// </summary>
    public static string hsp_promotionInfo_getButtonUrl(int promotionInfoNum)
    {   return _activityClass.CallStatic<string>("hsp_promotionInfo_getButtonUrl", promotionInfoNum); }
    /// <summary>
    /// Port and land banner URLs are separate getters.
    /// </summary>
    public static string hsp_promotionInfo_getPromotionBannerPortUrl(int promotionInfoNum)
    {   return _activityClass.CallStatic<string>("hsp_promotionInfo_getPromotionBannerPortUrl", promotionInfoNum); }
    /// <summary>
    /// Counterpart of the port banner URL.
    /// </summary>
    public static string hsp_promotionInfo_getPromotionBannerLandUrl(int promotionInfoNum)
    {   return _activityClass.CallStatic<string>("hsp_promotionInfo_getPromotionBannerLandUrl", promotionInfoNum); }
    /// <summary>
    /// Type code as a raw int.
    /// </summary>
    public static int hsp_promotionInfo_getTypeCode(int promotionInfoNum)
    {  return _activityClass.CallStatic<int>("hsp_promotionInfo_getTypeCode", promotionInfoNum); }

    //***************************************************************************************************
    //Ranking
    //***************************************************************************************************

    public static string hsp_ranking_toString(int rankingNum)
    {   return _activityClass.CallStatic<string>("hsp_ranking_toString", rankingNum);   }
    /// <summary>
    /// Getters in this group take a number of the kind wrapped in HSPRanking by the ranking load
    /// callbacks.
    /// </summary>
    public static int hsp_ranking_getFactor(int rankingNum)
    {   return _activityClass.CallStatic<int>("hsp_ranking_getFactor", rankingNum);   }
    /// <summary>
    /// Ranking name string.
    /// </summary>
    public static string hsp_ranking_getName(int rankingNum)
    {   return _activityClass.CallStatic<string>("hsp_ranking_getName", rankingNum);   }
    /// <summary>
    /// Periods come back as one string; no parsing is done here.
    /// </summary>
    public static string hsp_ranking_getPeriods(int rankingNum)
    {   return _activityClass.CallStatic<string>("hsp_ranking_getPeriods", rankingNum);   }
    /// <summary>
    /// Unit comes back as a string here, while hsp_ranking_loadRankings_onRankingsLoad reads a unit
    /// as an int.
    /// </summary>
    public static string hsp_ranking_getUnit(int rankingNum)
    {   return _activityClass.CallStatic<string>("hsp_ranking_getUnit", rankingNum);   }
    /// <summary>
    /// Reset time comes back as a string.
    /// </summary>
    public static string hsp_ranking_getResetTime(int rankingNum)
    {   return _activityClass.CallStatic<string>("hsp_ranking_getResetTime", rankingNum);   }

    /// <summary>
    /// The answer carries a list of ranking numbers, a unit and a period.
    /// </summary>
    public static void hsp_ranking_loadRankings(int gameNo, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_loadRankings", gameNo, handlerNum);    }
    /// <summary>
    /// The answer carries one ranking number, or -1 for none, which the callback turns into null.
    /// </summary>
    public static void hsp_ranking_loadRanking(int gameNo, int factor, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_loadRanking", gameNo, factor, handlerNum);   }
    /// <summary>
    /// rankingFactors and rankingPeriods become Java int arrays; nothing here checks that their
    /// lengths match.
    /// </summary>
    public static void hsp_ranking_queryScores(long memberNo, int gameNo, int[] rankingFactors, int[] rankingPeriods, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_queryScores", memberNo, gameNo, rankingFactors, rankingPeriods, handlerNum);   }
    /// <summary>
    /// score is passed as a Java double, and extraData is read back later by
    /// hsp_score_getExtraData.
    /// </summary>
    public static void hsp_ranking_reportRankingScore(double score, int factor, string extraData, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_reportRankingScore", score, factor, extraData, handlerNum);   }
    /// <summary>
    /// Takes a ranking object number rather than a game number; index and count page through the
    /// scores.
    /// </summary>
    public static void hsp_ranking_queryScoresByScope(int rankingNum, int scope, int period, int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_queryScoresByScope", rankingNum, scope, period, index, count, handlerNum);    }
    /// <summary>
    /// Same arguments as the current-scores query; its answer uses the same callback type,
    /// HSPQueryScoresByScopeCB.
    /// </summary>
    public static void hsp_ranking_queryPreviousScoresByScope(int rankingNum, int scope, int period, int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_queryPreviousScoresByScope", rankingNum, scope, period, index, count, handlerNum);   }
    /// <summary>
    /// upCount and downCount give how many scores to fetch above and below the member.
    /// </summary>
    public static void hsp_ranking_queryScoresAroundMemberNo(int rankingNum, long memberNo, int period, int upCount, int downCount, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_queryScoresAroundMemberNo", rankingNum, memberNo, period, upCount, downCount, handlerNum);   }
    /// <summary>
    /// Previous-period form of the query above; it uses the same callback type,
    /// HSPQueryScoresAroundMemberNoCB.
    /// </summary>
    public static void hsp_ranking_queryPreviousScoresAroundMemberNo(int rankingNum, long memberNo, int period, int upCount, int downCount, int handlerNum)
    {   _activityClass.CallStatic("hsp_ranking_queryPreviousScoresAroundMemberNo", rankingNum, memberNo, period, upCount, downCount, handlerNum); }

    //***************************************************************************************************
    //Result
    //***************************************************************************************************

    public static string hsp_result_toString(int resultNum)
    {   return _activityClass.CallStatic<string>("hsp_result_toString", resultNum);   }
    /// <summary>
    /// Getters in this group take the number that every callback wraps in HSPResult.
    /// </summary>
    public static string hsp_result_getDomain(int resultNum)
    {   return _activityClass.CallStatic<string>("hsp_result_getDomain", resultNum);    }
    /// <summary>
    /// The code comes back as a raw int.
    /// </summary>
    public static int hsp_result_getCode(int resultNum)
    {   return _activityClass.CallStatic<int>("hsp_result_getCode", resultNum);   }
    /// <summary>
    /// Detail string of the result.
    /// </summary>
    public static string hsp_result_getDetail(int resultNum)
    {   return _activityClass.CallStatic<string>("hsp_result_getDetail", resultNum);   }
    /// <summary>
    /// Synchronous bool read.
    /// </summary>
    public static bool hsp_result_isSuccess(int resultNum)
    {   return _activityClass.CallStatic<bool>("hsp_result_isSuccess", resultNum);   }
    /// <summary>
    /// The only result call that is asynchronous; its answer carries a URL string followed by a new
    /// result number.
    /// </summary>
    public static void hsp_result_requestResultPageURL(int resultNum, int handlerNum)
    {   _activityClass.CallStatic("hsp_result_requestResultPageURL", resultNum, handlerNum);    }

    //***************************************************************************************************
    //Score
    //***************************************************************************************************

    public static string hsp_score_toString(int scoreNum)
    {   return _activityClass.CallStatic<string>("hsp_score_toString", scoreNum);    }
    /// <summary>
    /// Getters in this group take a number of the kind wrapped in HSPScore by the ranking
    /// callbacks.
    /// </summary>
    public static double hsp_score_getScore(int scoreNum)
    {   return _activityClass.CallStatic<double>("hsp_score_getScore", scoreNum);    }
    /// <summary>
    /// Grade as a raw int.
    /// </summary>
    public static int hsp_score_getGrade(int scoreNum)
    {   return _activityClass.CallStatic<int>("hsp_score_getGrade", scoreNum);   }
    /// <summary>
    /// Grade change as a raw int.
    /// </summary>
    public static int hsp_score_getChangeGrade(int scoreNum)
    {   return _activityClass.CallStatic<int>("hsp_score_getChangeGrade", scoreNum);    }
    /// <summary>
    /// Member number as a Java long.
    /// </summary>
    public static long hsp_score_getMemberNo(int scoreNum)
    {   return _activityClass.CallStatic<long>("hsp_score_getMemberNo", scoreNum);   }
    /// <summary>
    /// Extra data string of the kind sent with hsp_ranking_reportRankingScore.
    /// </summary>
    public static string hsp_score_getExtraData(int scoreNum)
    {   return _activityClass.CallStatic<string>("hsp_score_getExtraData", scoreNum);   }

    //***************************************************************************************************
    //Service_Properties
    //***************************************************************************************************

    public static void hsp_serviceProperties_loadServiceProperties(int handlerNum)
    {   _activityClass.CallStatic("hsp_serviceProperties_loadServiceProperties", handlerNum);   }
    /// <summary>
    /// Looks up a web URL by name string.
    /// </summary>
    public static string hsp_serviceProperties_getWebURL(string webName)
    {   return _activityClass.CallStatic<string>("hsp_serviceProperties_getWebURL", webName);   }
    /// <summary>
    /// Looks up a server address by name string; GetProfileImageURL reaches a similar lookup
    /// through HSPServiceProperties.
    /// </summary>
    public static string hsp_serviceProperties_getServerAddress(string serverName)
    {   return _activityClass.CallStatic<string>("hsp_serviceProperties_getServerAddress", serverName);  }
    /// <summary>
    /// Launching state as a raw int.
    /// </summary>
    public static int hsp_serviceProperties_getLaunchingState()
    {   return _activityClass.CallStatic<int>("hsp_serviceProperties_getLaunchingState");   }
    /// <summary>
    /// Maximum ranking size as a raw int.
    /// </summary>
    public static int hsp_serviceProperties_getMaxRankingSize()
    {   return _activityClass.CallStatic<int>("hsp_serviceProperties_getMaxRankingSize");   }

    //***************************************************************************************************
    //Social
    //***************************************************************************************************

    public static void hsp_social_followMembers(long[] memberNos, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_followMembers", memberNos, handlerNum);  }
    /// <summary>
    /// Follow and block answers echo a list of member numbers; unfollow and unblock answers hold
    /// only a result.
    /// </summary>
    public static void hsp_social_blockMembers(long[] memberNos, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_blockMembers", memberNos, handlerNum);   }
    /// <summary>
    /// The answer holds only a result number.
    /// </summary>
    public static void hsp_social_unfollowMembers(long[] memberNos, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_unfollowMembers", memberNos, handlerNum); }
    /// <summary>
    /// The answer holds only a result number.
    /// </summary>
    public static void hsp_social_unblockMembers(long[] memberNos, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_unblockMembers", memberNos, handlerNum); }
    /// <summary>
    /// The answer is a single count followed by a result number.
    /// </summary>
    public static void hsp_social_queryFollowingMemberCount(int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryFollowingMemberCount", handlerNum); }
    /// <summary>
    /// Same answer shape as the following count.
    /// </summary>
    public static void hsp_social_queryBlockingMemberCount(int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryBlockingMemberCount", handlerNum); }
    /// <summary>
    /// index and count page through the list.
    /// </summary>
    public static void hsp_social_queryFollowingMembers(int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryFollowingMembers", index, count, handlerNum);   }
    /// <summary>
    /// Paged like the following-members query.
    /// </summary>
    public static void hsp_social_queryBlockingMembers(int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryBlockingMembers", index, count, handlerNum);   }
    /// <summary>
    /// Paged like the following-members query.
    /// </summary>
    public static void hsp_social_queryFollowers(int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryFollowers", index, count, handlerNum);   }
    /// <summary>
    /// Paged and limited to one game number.
    /// </summary>
    public static void hsp_social_queryMembersRecommended(int gameNo, int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryMembersRecommended", gameNo, index, count, handlerNum);   }
    /// <summary>
    /// Searches by nickname string, paged by index and count.
    /// </summary>
    public static void hsp_social_queryMembersWithNickname(string nickname, int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryMembersWithNickname", nickname, index, count, handlerNum);   }
    /// <summary>
    /// Paged and limited to one game number.
    /// </summary>
    public static void hsp_social_queryMembersPlayedGame(int gameNo, int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryMembersPlayedGame", gameNo, index, count, handlerNum);  }
    /// <summary>
    /// Paged and limited to one game number.
    /// </summary>
    public static void hsp_social_queryFollowingMembersPlayedGame(int gameNo, int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryFollowingMembersPlayedGame", gameNo, index, count, handlerNum);    }
    /// <summary>
    /// The answer holds two separately counted lists, member numbers and ID strings.
    /// </summary>
    public static void hsp_social_queryFollowingMemberIDs(int idpCode, int index, int count, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_queryFollowingMemberIDs", idpCode, index, count, handlerNum); }
    /// <summary>
    /// Three strings plus the handler number; the answer holds only a result number.
    /// </summary>
    public static void hsp_social_sendRecommendingSMS(string senderPhoneNo, string receiverPhoneNo, string receiverName, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_sendRecommendingSMS", senderPhoneNo, receiverPhoneNo, receiverName, handlerNum);  }
    /// <summary>
    /// Two email strings plus the handler number; the answer holds only a result number.
    /// </summary>
    public static void hsp_social_sendRecommendingEmail(string senderEmail, string receiverEmail, int handlerNum)
    {   _activityClass.CallStatic("hsp_social_sendRecommendingEmail", senderEmail, receiverEmail, handlerNum);  }

    //***************************************************************************************************
    //Util
    //***************************************************************************************************

    public static string hsp_util_getHSPVersion()
    {   return _activityClass.CallStatic<string>("hsp_util_getHSPVersion");   }
    /// <summary>
    /// The answer holds a bool flag followed by a result number.
    /// </summary>
    public static void hsp_util_checkCrackedDevice(int handlerNum)
    {   _activityClass.CallStatic("hsp_util_checkCrackedDevice", handlerNum);   }
    /// <summary>
    /// Same answer shape as the cracked-device check.
    /// </summary>
    public static void hsp_util_checkCheating(int handlerNum)
    {   _activityClass.CallStatic("hsp_util_checkCheating", handlerNum);    }
    /// <summary>
    /// Synchronous string read.
    /// </summary>
    public static string hsp_util_getUniqueDeviceID()
    {   return _activityClass.CallStatic<string>("hsp_util_getUniqueDeviceID");       }

    //***************************************************************************************************
    //UI_Launcher
    //***************************************************************************************************

    public static bool hsp_uiLauncher_launch(int uiUriNum)
    {   return _activityClass.CallStatic<bool>("hsp_uiLauncher_launch", uiUriNum);  }
    /// <summary>
    /// Returns a raw int for the current view.
    /// </summary>
    public static int hsp_uiLauncher_getCurrentView()
    {   return _activityClass.CallStatic<int>("hsp_uiLauncher_getCurrentView");   }
    /// <summary>
    /// Fire-and-forget: no return value and no callback.
    /// </summary>
    public static void hsp_uiLauncher_closeAllView()
    {   _activityClass.CallStatic("hsp_uiLauncher_closeAllView"); }
    /// <summary>
    /// Synchronous bool read.
    /// </summary>
    public static bool hsp_uiLauncher_isShow()
    {   return _activityClass.CallStatic<bool>("hsp_uiLauncher_isShow");  }

    //***************************************************************************************************
    //UI_Uri
    //***************************************************************************************************

    public static string hsp_uiUri_toString(int uiUriNum)
    {   return _activityClass.CallStatic<string>("hsp_uiUri_toString", uiUriNum);       }
    /// <summary>
    /// Getters in this group take the number returned by hsp_uiFactory_getUiUri.
    /// </summary>
    public static string hsp_uiUri_getAction(int uiUriNum)
    {   return _activityClass.CallStatic<string>("hsp_uiUri_getAction", uiUriNum);  }
    /// <summary>
    /// Lets a caller test for a key before reading it with hsp_uiUri_getParameter.
    /// </summary>
    public static bool hsp_uiUri_containsParameter(int uiUriNum, string key)
    {   return _activityClass.CallStatic<bool>("hsp_uiUri_containsParameter", uiUriNum, key);   }
    /// <summary>
    /// Parameter value for the key, as a string.
    /// </summary>
    public static string hsp_uiUri_getParameter(int uiUriNum, string key)
    {   return _activityClass.CallStatic<string>("hsp_uiUri_getParameter", uiUriNum, key);   }
    /// <summary>
    /// Changes a parameter of the native URI object in place; nothing is returned.
    /// </summary>
    public static void hsp_uiUri_setParameter(int uiUriNum, string key, string val)
    {   _activityClass.CallStatic("hsp_uiUri_setParameter", uiUriNum, key, val);   }

    //***************************************************************************************************
    //UI_Factory
    //***************************************************************************************************

    public static int hsp_uiFactory_getUiUri(string action)
    {   return _activityClass.CallStatic<int>("hsp_uiFactory_getUiUri", action);  }

    //***************************************************************************************************
    //Facebook
    //***************************************************************************************************

    public static void hsp_facebook_login(bool force, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_login", force, handlerNum);     }
    /// <summary>
    /// Facebook calls in this group are asynchronous; each answer holds a result number, and the
    /// user-name request also carries a name string.
    /// </summary>
    public static void hsp_facebook_logout(int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_logout", handlerNum);   }
    /// <summary>
    /// The answer holds only a result number.
    /// </summary>
    public static void hsp_facebook_verifyAuthentication(int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_verifyAuthentication", handlerNum);     }

    /// <summary>
    /// doAuthentication comes first; the six strings follow in this fixed order, which must match
    /// the Java method's parameters.
    /// </summary>
    public static void hsp_facebook_feed(bool doAuthentication, string message, string imageURL, string name, string link, 
        string captionLink, string descriptionLink, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_feed", doAuthentication, message, imageURL, name, link, captionLink, descriptionLink, handlerNum); }
    /// <summary>
    /// The screenshot upload takes only a message string, with no image argument.
    /// </summary>
    public static void hsp_facebook_uploadScreenShot(bool doAuthentication, string message, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_uploadScreenShot", doAuthentication, message, handlerNum);      }
    /// <summary>
    /// Takes a local image path string instead of an image URL.
    /// </summary>
    public static void hsp_facebook_uploadImagePath(bool doAuthentication, string message, string imagePath, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_uploadImagePath", doAuthentication, message, imagePath, handlerNum);      }

    /// <summary>
    /// ByUI form of the feed, with the same arguments and a separate answer method.
    /// </summary>
    public static void hsp_facebook_feedByUI(bool doAuthentication, string message, string imageURL, string name, string link,
        string captionLink, string descriptionLink, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_feedByUI", doAuthentication, message, imageURL, name, link, captionLink, descriptionLink, handlerNum);     }
    /// <summary>
    /// ByUI form of the screenshot upload.
    /// </summary>
    public static void hsp_facebook_uploadScreenShotByUI(bool doAuthentication, string message, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_uploadScreenShotByUI", doAuthentication, message, handlerNum);      }
    /// <summary>
    /// ByUI form of the image-path upload.
    /// </summary>
    public static void hsp_facebook_uploadImagePathByUI(bool doAuthentication, string message, string imagePath, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_uploadImagePathByUI", doAuthentication, message, imagePath, handlerNum);      }

    /// <summary>
    /// Looks up a user name by ID code string; the answer carries the name string followed by a
    /// result.
    /// </summary>
    public static void hsp_facebook_requestUserName(string idCode, int handlerNum)
    {   _activityClass.CallStatic("hsp_facebook_requestUserName", idCode, handlerNum);      }

    //***************************************************************************************************
    //Twitter
    //***************************************************************************************************

    public static void hsp_twitter_login(bool force, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_login", force, handlerNum);     }
    /// <summary>
    /// The answer holds only a result number.
    /// </summary>
    public static void hsp_twitter_logout(int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_logout", handlerNum);    }
    /// <summary>
    /// The answer holds only a result number.
    /// </summary>
    public static void hsp_twitter_verifyAuthentication(int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_verifyAuthentication", handlerNum);     }

    /// <summary>
    /// Takes a message string only, unlike the Facebook feed.
    /// </summary>
    public static void hsp_twitter_feed(bool doAuthentication, string message, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_feed", doAuthentication, message, handlerNum);   }
    /// <summary>
    /// Screenshot form of the feed above.
    /// </summary>
    public static void hsp_twitter_feedScreenShot(bool doAuthentication, string message, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_feedScreenShot", doAuthentication, message, handlerNum);  }
    /// <summary>
    /// Takes a local image path string.
    /// </summary>
    public static void hsp_twitter_feedImagePath(bool doAuthentication, string message, string imagePath, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_feedImagePath", doAuthentication, message, imagePath, handlerNum);  }

    /// <summary>
    /// ByUI form of the plain feed.
    /// </summary>
    public static void hsp_twitter_feedByUI(bool doAuthentication, string message, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_feedByUI", doAuthentication, message, handlerNum);   }
    /// <summary>
    /// ByUI form of the screenshot feed.
    /// </summary>
    public static void hsp_twitter_feedScreenShotByUI(bool doAuthentication, string message, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_feedScreenShotByUI", doAuthentication, message, handlerNum);  }
    /// <summary>
    /// ByUI form of the image-path feed.
    /// </summary>
    public static void hsp_twitter_feedImagePathByUI(bool doAuthentication, string message, string imagePath, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_feedImagePathByUI", doAuthentication, message, imagePath, handlerNum);  }

    /// <summary>
    /// ID code is a string here, while hsp_twitter_requestFriendInfos takes long ID codes.
    /// </summary>
    public static void hsp_twitter_requestUserName(string idCode, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_requestUserName", idCode, handlerNum);  }
    /// <summary>
    /// The answer is a list of long ID codes.
    /// </summary>
    public static void hsp_twitter_requestFriendList(string idCode, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_requestFriendList", idCode, handlerNum);     }
    /// <summary>
    /// ID codes become a Java long array; the answer holds three separately counted lists.
    /// </summary>
    public static void hsp_twitter_requestFriendInfos(long[] idCodes, int handlerNum)
    {   _activityClass.CallStatic("hsp_twitter_requestFriendInfos", idCodes, handlerNum);   }

    #region callbacks from native
    //***************************************************************************************************
    //Achievement CallBack
    //***************************************************************************************************
    public void hsp_achievement_loadAchievements_onAchievementsLoad(string res) {
        // Payload order: handler number, achievement count, that many achievement numbers, then
        // achieve count, normal count, repeat count, score and result number. GetIntValue gets res
        // by ref and is called over and over for different fields, so each call continues where
        // the previous one stopped; reordering these reads shifts every later value.
        Debug.Log("hsp_achievement_loadAchievements_onAchievementsLoad : " + res);

        // -1 is never issued by getHandlerNum while its counter counts up from 0, so if the read
        // leaves this value unchanged, the lookup finds no callback.
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        // If no callback is stored, or it has another type, the rest of res is never parsed, and
        // the log line above is the only trace of the answer.
        object obj = sHandlerMap[handlerNum];

        // The type test also chooses the cast below, so a callback of the wrong type is skipped
        // without an exception.
        if (obj != null && obj is HSPLoadAchievementsCB) {
            
            List<HSPAchievement> achievementList = new List<HSPAchievement> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            // Example: count 2 followed by numbers 7 and 9 gives two HSPAchievement wrappers in
            // that order; a count of 0 or less gives an empty list, not null.
            for (int i = 0; i < count; ++i){
                int achievementNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref achievementNum);
                HSPAchievement achievement = new HSPAchievement (achievementNum);
                achievementList.Add (achievement);
            }

            // These four totals follow the list in the payload, so they can be read only after the
            // loop has taken every achievement number.
            int achieveCount = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref achieveCount);
            int normalAchievementCount = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref normalAchievementCount);
            int repeatAchievementCount = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref repeatAchievementCount);
            int achievementScore = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref achievementScore);

            // The result number comes last in this payload and is wrapped in HSPResult for the
            // callback.
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);



            ((HSPLoadAchievementsCB)obj).OnAchievementsLoad(achievementList, achieveCount, normalAchievementCount, repeatAchievementCount, achievementScore, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, achieve count, score, result number; there is no achievement
    /// list here.
    /// </summary>
    public void hsp_achievement_loadAchievedInfo_onAchievedInfoLoad(string res) {
        Debug.Log("hsp_achievement_loadAchievedInfo_onAchievedInfoLoad : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLoadAchievedInfoCB) {
            // Must be read before the score, matching the order of the payload.
            int achieveCount = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref achieveCount);
            int achievementScore = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref achievementScore);

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPLoadAchievedInfoCB)obj).OnAchievedInfoLoad(achieveCount, achievementScore, result);
        }
    }

    /// <summary>
    /// Payload is just the handler number and the result number.
    /// </summary>
    public void hsp_achievement_reportAchievement_onAchievementReport(string res) {
        Debug.Log("hsp_achievement_reportAchievement_onAchievementReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportAchievementCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportAchievementCB)obj).OnAchievementReport(result);
        }
    }
    
    //***************************************************************************************************
    //Bip CallBack
    //***************************************************************************************************
    
    public void hsp_bip_reportGameMetaInfo_onGameMetaInfoReport(string res) {
        // Payload is the handler number followed by the result number; the two other bip answers
        // use the same layout.
        Debug.Log("hsp_bip_reportGameMetaInfo_onGameMetaInfoReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportGameMetaInfoCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            ((HSPReportGameMetaInfoCB)obj).OnGameMetaInfoReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload as the meta-info report: handler number, then result number.
    /// </summary>
    public void hsp_bip_reportInflowStep_onInflowStepReport(string res) {
        Debug.Log("hsp_bip_reportInflowStep_onInflowStepReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportInflowStepCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportInflowStepCB)obj).OnInflowStepReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_bip_reportConnectedInfo_onConnectedInfoReport(string res) {
        Debug.Log("hsp_bip_reportConnectedInfo_onConnectedInfoReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportConnectedInfoCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportConnectedInfoCB)obj).OnConnectedInfoReport(result);
        }
    }

    //***************************************************************************************************
    //CGP CallBack
    //***************************************************************************************************

    public void hsp_cgp_checkPromotion_onCheckPromotion(string res) {
        // Payload order: handler number, promotion state int, result number.
        Debug.Log("hsp_cgp_checkPromotion_onCheckPromotion : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPCheckPromotionCB) {
            int hspPromotionState = 0;
            // Cast to HSPPromotionState without a range check, so a value with no named member
            // still reaches the callback as that number.
            HSPUnityPlugin.GetIntValue(ref res, ref hspPromotionState);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPCheckPromotionCB)obj).OnCheckPromotion((HSPPromotionState)hspPromotionState, result);
        }
    }



    //***************************************************************************************************
    //Core CallBack
    //***************************************************************************************************
    
    public void hsp_core_login_onLogin(string res) {
        // Payload order: handler number, result number, then a bool for adult verification. The
        // result is not last here, unlike most answers.
        Debug.Log("hsp_core_login_onLogin : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLoginCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            // Read after the result, so moving it before the result read would swap the two
            // fields.
            bool isAdultVerificationRequired = false;
            HSPUnityPlugin.GetBoolValue(ref res, ref isAdultVerificationRequired);

            ((HSPLoginCB)obj).OnLogin(result, isAdultVerificationRequired);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_core_logout_onLogout(string res) {
        Debug.Log("hsp_core_logout_onLogout : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLogoutCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPLogoutCB)obj).OnLogout(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_core_suspend_onSuspend(string res) {
        Debug.Log("hsp_core_suspend_onSuspend : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPSuspendCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPSuspendCB)obj).OnSuspend(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number; the after- and before-reset
    /// listeners are fired separately by their own methods.
    /// </summary>
    public void hsp_core_resetAccount_onAccountReset (string res) {
        Debug.Log("hsp_core_resetAccount_onAccountReset : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPResetAccountCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPResetAccountCB)obj).OnAccountReset(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_core_requestMappingToAccount_onIdpIDMap(string res){
        Debug.Log("hsp_core_requestMappingToAccount_onIdpIDMap : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPRequestMappingToAccountCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            ((HSPRequestMappingToAccountCB)obj).OnIdpIDMap(result);
        }
    }

	public void hsp_core_requestServerUTC_onServerUTCReceive(string res)
    {
    	// Payload order: handler number, timestamp string, result number.
    	Debug.Log("hsp_core_requestServerUTC_onServerUTCReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPRequestServerUTCCB) {
        	String timestamp = String.Empty;
            // The timestamp is read before the result, matching the payload order.
            HSPUnityPlugin.GetStringValue(ref res, ref timestamp);

            // The default value is replaced at once; the DateTime that reaches the callback comes
            // only from ParseExact.
            DateTime date = new DateTime();
            // The string must be exactly 14 digits laid out as year, month, day, hour, minute and
            // second. Otherwise ParseExact throws FormatException and the callback is never
            // called. The parsed value has DateTimeKind.Unspecified, whatever the method name
            // says.
            date = DateTime.ParseExact(timestamp, "yyyyMMddHHmmss", null);

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPRequestServerUTCCB)obj).OnServerUTCReceive(date, result);
        }

    }
    
    /// <summary>
    /// The payload is only logged. Listeners run in list order, and a listener that adds to or
    /// removes from this list during the loop makes the List enumerator throw
    /// InvalidOperationException, which ends the loop.
    /// </summary>
    public void hsp_core_addAfterLoginListener_onAfterLogin(string res) {
        Debug.Log("hsp_core_addAfterLoginListener_onAfterLogin : " + res);
        
        foreach (HSPAfterLoginListener listener in sReceiveAfterLoginListenerSet){
            listener.OnAfterLogin();
        }
    }

    /// <summary>
    /// Same fan-out as the after-login event, with no data passed to listeners.
    /// </summary>
    public void hsp_core_addAfterLogoutListener_onAfterLogout(string res) {
        Debug.Log("hsp_core_addAfterLogoutListener_onAfterLogout : " + res);
        
        foreach (HSPAfterLogoutListener listener in sReceiveAfterLogoutListenerSet){
            listener.OnAfterLogout();
        }
    }

    /// <summary>
    /// Same fan-out pattern, with no data passed to listeners.
    /// </summary>
    public void hsp_core_addAfterResetAccountListener_onAfterResetAccount(string res) {
        Debug.Log("hsp_core_addAfterResetAccountListener_onAfterResetAccount : " + res);
        
        foreach (HSPAfterResetAccountListener listener in sReceiveAfterResetAccountListenerSet){
            listener.OnAfterResetAccount();
        }        
    }

    /// <summary>
    /// Same fan-out pattern, with no data passed to listeners.
    /// </summary>
    public void hsp_core_addBeforeLoginListener_onBeforeLogin(string res) {
        Debug.Log("hsp_core_addBeforeLoginListener_onBeforeLogin : " + res);
        
        foreach (HSPBeforeLoginListener listener in sReceiveBeforeLoginListenerSet){
            listener.OnBeforeLogin();
        }
    }

    /// <summary>
    /// Same fan-out pattern, with no data passed to listeners.
    /// </summary>
    public void hsp_core_addBeforeLogoutListener_onBeforeLogout(string res) {
        Debug.Log("hsp_core_addBeforeLogoutListener_onBeforeLogout : " + res);
        
        foreach (HSPBeforeLogoutListener listener in sReceiveBeforeLogoutListenerSet){
            listener.OnBeforeLogout();
        }
    }

    /// <summary>
    /// Same fan-out pattern, with no data passed to listeners.
    /// </summary>
    public void hsp_core_addBeforeResetAccountListener_onBeforeResetAccount(string res) {
        Debug.Log("hsp_core_addBeforeResetAccountListener_onBeforeResetAccount : " + res);
        
        foreach (HSPBeforeResetAccountListener listener in sReceiveBeforeResetAccountListenerSet){
            listener.OnBeforeResetAccount();
        }
    }

    //***************************************************************************************************
    //Game CallBack
    //***************************************************************************************************

    public void hsp_game_loadGames_onGamesLoad(string res) {
        // Payload order: handler number, game count, that many game numbers, result number.
        Debug.Log("hsp_game_loadGames_onGamesLoad : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPLoadGamesCB) {
            List<HSPGame> gameList = new List<HSPGame> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            // Each number becomes an HSPGame wrapper in payload order; field reads go through the
            // hsp_game_ getters later.
            for (int i = 0; i < count; ++i){
                int gameNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref gameNum);
                HSPGame game = new HSPGame (gameNum);
                gameList.Add (game);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPLoadGamesCB)obj).OnGamesLoad(gameList, result);
        }
    }

    //***************************************************************************************************
    //Game Log CallBack
    //***************************************************************************************************

    public void hsp_gameLog_loadGameLogs_onGameLogsLoad(string res) {
        // Payload order: handler number, log count, that many game-log numbers, result number.
        Debug.Log("hsp_gameLog_loadGameLogs_onGameLogsLoad : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPLoadGameLogsCB) {
            List<HSPGameLog> gameLogList = new List<HSPGameLog> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            // Each number becomes an HSPGameLog whose fields are read later through the
            // hsp_gameLog_ getters.
            for (int i = 0; i < count; ++i){
                int gameLogNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref gameLogNum);
                HSPGameLog gameLog = new HSPGameLog (gameLogNum);
                gameLogList.Add (gameLog);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPLoadGameLogsCB)obj).OnGameLogsLoad(gameLogList, result);
        }
    }
    //***************************************************************************************************
    //Game_Mate CallBack
    //***************************************************************************************************

    public void hsp_gameMate_propose_onGameMatePropose(string res) {
        // Payload is the handler number followed by the result number.
        Debug.Log("hsp_gameMate_propose_onGameMatePropose : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPProposeGameMateCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPProposeGameMateCB)obj).OnGameMatePropose(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_gameMate_accept_onGameMateAccept(string res) {
        Debug.Log("hsp_gameMate_accept_onGameMateAccept : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPAcceptGameMateCB) {
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPAcceptGameMateCB)obj).OnGameMateAccept(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_gameMate_reject_onGameMateReject(string res) {
        Debug.Log("hsp_gameMate_reject_onGameMateReject : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPRejectGameMateCB) {
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPRejectGameMateCB)obj).OnGameMateReject(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_gameMate_remove_onGameMateRemove(string res) {
        Debug.Log("hsp_gameMate_remove_onGameMateRemove : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPRemoveGameMateCB) {
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPRemoveGameMateCB)obj).OnGameMateRemove(result);
        }
    }
    
    /// <summary>
    /// Payload order: handler number, count, that many member numbers, result number.
    /// </summary>
    public void hsp_gameMate_querySentProposals_onSentGameMateProposalsReceive(string res) {
        Debug.Log("hsp_gameMate_querySentProposals_onSentGameMateProposalsReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPQuerySentGameMateProposalsCB) {

            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                // Member numbers are read with GetLongValue, unlike the int count before them;
                // reading them as ints would use the wrong reader for these fields.
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQuerySentGameMateProposalsCB)obj).OnSentGameMateProposalsReceive(memberNoList, result);
        }
    }
    
    /// <summary>
    /// Same layout as the sent-proposals answer: handler number, count, long member numbers, result
    /// number.
    /// </summary>
    public void hsp_gameMate_queryReceivedProposals_onReceivedGameMateProposalsReceive(string res) {
        Debug.Log("hsp_gameMate_queryReceivedProposals_onReceivedGameMateProposalsReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPQueryReceivedGameMateProposalsCB) {
            
            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryReceivedGameMateProposalsCB)obj).OnReceivedGameMateProposalsReceive(memberNoList, result);
        }
    }
    
    /// <summary>
    /// Payload order: handler number, mate count, result number.
    /// </summary>
    public void hsp_gameMate_queryGameMateCount_onGameMateCountReceive(string res) {
        Debug.Log("hsp_gameMate_queryGameMateCount_onGameMateCountReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryGameMateCountCB) {
            
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryGameMateCountCB)obj).OnGameMateCountReceive(count, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, that many long member numbers, result number.
    /// </summary>
    public void hsp_gameMate_queryGameMateList_onGameMateListReceive(string res) {
        Debug.Log("hsp_gameMate_queryGameMateList_onGameMateListReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryGameMateListCB) {

            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
    }	

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);


            ((HSPQueryGameMateListCB)obj).OnGameMateListReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, relation int, result number; the int is cast to
    /// HSPGameMateRelationType without a range check.
    /// </summary>
    public void hsp_gameMate_queryRelation_onRelationReceive(string res) {
        Debug.Log("hsp_gameMate_queryRelation_onRelationReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryRelationCB) {
            int hspGameMateRelationType = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref hspGameMateRelationType);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryRelationCB)obj).OnRelationReceive((HSPGameMateRelationType)hspGameMateRelationType, result);
        }
    }

    /// <summary>
    /// A broadcast with no handler number: the payload holds only the sender's member number, read
    /// once and passed to every listener.
    /// </summary>
    public void hsp_addGameMateRequestProposalListener_onGameMatePropasalReceive(string res){
        Debug.Log("hsp_addGameMateRequestProposalListener_onGameMatePropasalReceive : " + res);
        
        long senderMemberNo = 0;
        HSPUnityPlugin.GetLongValue(ref res, ref senderMemberNo);
        
        foreach (HSPGameMateRequestProposalListener listener in sGameMateRequestProposalListenerSet){
            listener.OnGameMatePropasalReceive(senderMemberNo);
        }
    }

    /// <summary>
    /// Same one-field payload as the proposal broadcast: the sender's member number.
    /// </summary>
    public void hsp_addGameMateRequestAcceptionListener_onGameMatePropasalAccept(string res){
        Debug.Log("hsp_addGameMateRequestAcceptionListener_onGameMatePropasalAccept : " + res);
        
        long senderMemberNo = 0;
        HSPUnityPlugin.GetLongValue(ref res, ref senderMemberNo);
        
        foreach (HSPGameMateRequestAcceptionListener listener in sGameMateRequestAcceptionListenerSet){
            listener.OnGameMatePropasalAccept(senderMemberNo);
        }
    }

    /// <summary>
    /// Same one-field payload: the sender's member number.
    /// </summary>
    public void hsp_addGameMateRequestRejectionListener_onGameMatePropasalReject(string res){
        Debug.Log("hsp_addGameMateRequestRejectionListener_onGameMatePropasalReject : " + res);
        
        long senderMemberNo = 0;
        HSPUnityPlugin.GetLongValue(ref res, ref senderMemberNo);
        
        foreach (HSPGameMateRequestRejectionListener listener in sGameMateRequestRejectionListenerSet){
            listener.OnGameMatePropasalReject(senderMemberNo);
        }     
    }

    /// <summary>
    /// Same one-field payload: the sender's member number.
    /// </summary>
    public void hsp_addGameMateRemovalListener_onGameMatePropasalRemove(string res){
        Debug.Log("hsp_addGameMateRemovalListener_onGameMatePropasalRemove : " + res);
        
        long senderMemberNo = 0;
        HSPUnityPlugin.GetLongValue(ref res, ref senderMemberNo);
        
        foreach (HSPGameMateRemovalListener listener in sGameMateRemovalListenerSet){
            listener.OnGameMatePropasalRemove(senderMemberNo);
        } 
    }
    
    //***************************************************************************************************
    //Item_Delivery CallBack
    //***************************************************************************************************

    public void hsp_itemDelivery_requestItemDelivery_onRequestItemDelivery(string res){
        // Payload order: handler number, result number, transaction id, item count, then for each
        // item an id string, a long sequence and an int count, and finally a store id string.
        Debug.Log("hsp_itemDelivery_requestItemDelivery_onRequestItemDelivery : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPRequestItemDeliveryCB) {
            
            int resultNum = 0;
            // The result is the second field here, before the transaction id, unlike most answers,
            // where it comes last.
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            long transactionId = 0;
            HSPUnityPlugin.GetLongValue(ref res, ref transactionId);
            
            List<HSPItemInfo> itemInfoList = new List<HSPItemInfo> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            // Three fields per item, so a count of 2 takes six fields before the store id is
            // reached.
            for(int i = 0; i < count; ++i){
                string itemId = string.Empty;
                HSPUnityPlugin.GetStringValue(ref res, ref itemId);
                long itemSequence = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref itemSequence);
                int itemCount = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref itemCount);
                
                // The transaction id and these sequence numbers are the values
                // hsp_itemDelivery_finishItemDelivery expects back.
                HSPItemInfo itemInfo = new HSPItemInfo(itemId, itemSequence, itemCount);
                
                itemInfoList.Add(itemInfo);
            }

            string storeId = string.Empty;
            // Read last, after every item, so it comes after the whole list in the payload.
            HSPUnityPlugin.GetStringValue(ref res, ref storeId);
            
            
            ((HSPRequestItemDeliveryCB)obj).OnRequestItemDelivery(result, transactionId, itemInfoList, storeId);
        }
        
    }
    
    //***************************************************************************************************
    //Line CallBack
    //***************************************************************************************************

    public void hsp_line_sendAppLinkMessageWithMid_onMessageSend(string res){
        // Payload is the handler number followed by the result number.
        Debug.Log("hsp_line_sendAppLinkMessageWithMid_onMessageSend : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPSendAppLinkMessageCB) {
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPSendAppLinkMessageCB)obj).OnMessageSend(result);
        }

    }

    /// <summary>
    /// Same payload and the same callback type as the mid form above, so one
    /// HSPSendAppLinkMessageCB cannot tell the two sends apart from its arguments.
    /// </summary>
    public void hsp_line_sendAppLinkMessageWithMemberNo_onMessageSend(string res){
        Debug.Log("hsp_line_sendAppLinkMessageWithMemberNo_onMessageSend : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPSendAppLinkMessageCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPSendAppLinkMessageCB)obj).OnMessageSend(result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, then five fields per friend (mid, display name,
    /// thumbnail URL, status message, member number), then an offset and the result number.
    /// </summary>
    public void hsp_line_queryLineFriends_onFriendsReceive(string res){
        Debug.Log("hsp_line_queryLineFriends_onFriendsReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPQueryLineFriendsCB) {
            
            List<HSPLineProfile> lineProfileList = new List<HSPLineProfile> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i) {
                string mid = string.Empty;
                // The mid is read first, but the HSPLineProfile constructor takes the display name
                // first; keep both orders as they are when editing.
                HSPUnityPlugin.GetStringValue(ref res, ref mid);
                string displayName = string.Empty;
                HSPUnityPlugin.GetStringValue(ref res, ref displayName);
                string thumbnailUrl = string.Empty;
                HSPUnityPlugin.GetStringValue(ref res, ref thumbnailUrl);
                string statusMessage = string.Empty;
                HSPUnityPlugin.GetStringValue(ref res, ref statusMessage);
                    
                long mapMemberNo = 0;
                // Read as a long, the last of the five fields for each friend.
                HSPUnityPlugin.GetLongValue(ref res, ref mapMemberNo);
                HSPLineProfile lineProfile = new HSPLineProfile(displayName, mid, thumbnailUrl, statusMessage, mapMemberNo);
                lineProfileList.Add(lineProfile);
            }
            
            int offset = 0;
            // The offset comes after the whole list, so it can be read only once every friend has
            // been parsed.
            HSPUnityPlugin.GetIntValue(ref res, ref offset);
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryLineFriendsCB)obj).OnFriendsReceive(lineProfileList, offset, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, then for each pair a long member number and a mid
    /// string, then the result number.
    /// </summary>
    public void hsp_line_queryMids_onMidsReceive(string res){
        Debug.Log("hsp_line_queryMids_onMidsReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPQueryMidsCB) {
            
            Dictionary<long, string> memberNoMap = new Dictionary<long, string> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                string mid = string.Empty;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                HSPUnityPlugin.GetStringValue(ref res, ref mid);
                // Dictionary.Add throws ArgumentException if a member number appears twice, which
                // aborts parsing before the callback runs.
                memberNoMap.Add (memberNo, mid);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryMidsCB)obj).OnMidsReceive(memberNoMap, result);
        }
    }

    //***************************************************************************************************
    //Message CallBack
    //***************************************************************************************************
    
    public void hsp_message_addMessageReceiveListener_onMessageReceive(string res) {
        // A broadcast with no handler number: the only field is a message number, wrapped once and
        // shared by all listeners.
        Debug.Log("hsp_message_addMessageReceiveListener_onMessageReceive : " + res);
        
        int messageNum = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref messageNum);
        HSPMessage message = new HSPMessage(messageNum);
        
        foreach (HSPReceiveMessageListener listener in sReceiveMessageListenerSet){
            listener.OnMessageReceive(message);
        }

    }

    public void hsp_message_addPacketReceiveListener_onPacketReceive(string res) {
        // Payload order: game number, packet type, sender member number as a long, then the data
        // as a base64 string; there is no handler number.
        Debug.Log("hsp_message_addPacketReceiveListener_onPacketReceive : " + res);
        
        int gameNo = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref gameNo);
        int type = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref type);
        long senderMemberNo = 0;
        HSPUnityPlugin.GetLongValue(ref res, ref senderMemberNo);
        
        string base64String = string.Empty;
        HSPUnityPlugin.GetStringValue(ref res, ref base64String);
        // An invalid base64 string makes Convert.FromBase64String throw FormatException, so no
        // listener is called; an empty string gives an empty array.
        byte[] data = Convert.FromBase64String(base64String);
        
        foreach (HSPReceivePacketListener listener in sReceivePacketListenerSet){
            listener.OnPacketReceive(gameNo, type, senderMemberNo, data);
        }
    }

    public void hsp_message_addPushNotificationReceiveListener_onPushNotificationReceive(string res) {
        // Payload order: id, badge, content string; there is no handler number.
        Debug.Log("hsp_message_addPushNotificationReceiveListener_onPushNotificationReceive : " + res);
        
        int id = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref id);
        int badge = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref badge);
        string content = string.Empty;
        HSPUnityPlugin.GetStringValue(ref res, ref content);
        
        foreach (HSPReceivePushNotificationListener listener in sReceivePushNotificationListenerSet){
            listener.OnPushNotificationReceive(id, badge, content);
        }

    }

    /// <summary>
    /// Payload order: handler number, count, that many message numbers, result number.
    /// </summary>
    public void hsp_message_loadMessagesFromMessageNo_onMessagesLoad(string res) {
        Debug.Log("hsp_message_loadMessagesFromMessageNo_onMessagesLoad : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPLoadMessagesCB) {
            List<HSPMessage> messageList = new List<HSPMessage> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i) {
                int messageNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref messageNum);
                HSPMessage message = new HSPMessage(messageNum);
                messageList.Add(message);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPLoadMessagesCB)obj).OnMessagesLoad(messageList, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, result number.
    /// </summary>
    public void hsp_message_queryNewMessageCount_onNewMessageCountReceive(string res) {
        Debug.Log("hsp_message_queryNewMessageCount_onNewMessageCountReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryNewMessageCountCB) {
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryNewMessageCountCB)obj).OnNewMessageCountReceive(count, result);
        }
    }
    
    /// <summary>
    /// Same layout as the new-message count: handler number, count, result number.
    /// </summary>
    public void hsp_message_queryNewNoticeCount_onNewNoticeCountReceive(string res) {
        Debug.Log("hsp_message_queryNewNoticeCount_onNewNoticeCountReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPQueryNewNoticeCountCB) {
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryNewNoticeCountCB)obj).OnNewNoticeCountReceive(count, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, message number of the sent message, result number.
    /// </summary>
    public void hsp_message_sendTextMessage_onMessageSend(string res) {
        Debug.Log("hsp_message_sendTextMessage_onMessageSend : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPSendTextMessageCB) {
            int messageNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref messageNum);
            HSPMessage message = new HSPMessage (messageNum);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPSendTextMessageCB)obj).OnMessageSend(message, result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_message_sendPacket_onPacketSend(string res) {
        Debug.Log("hsp_message_sendPacket_onPacketSend : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPSendPacketCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPSendPacketCB)obj).OnPacketSend(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_message_sendPushNotification_onPushNotificationSend(string res) {
        Debug.Log("hsp_message_sendPushNotification_onPushNotificationSend : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPSendPushNotificationCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPSendPushNotificationCB)obj).OnPushNotificationSend(result);
        }
    }

    //***************************************************************************************************
    //My_Profile CallBack
    //***************************************************************************************************

    public void hsp_myProfile_loadMyProfile_onMyProfileLoad(string res) {
        // Payload order: handler number, my-profile number, result number; the HSPMyProfile
        // wrapper is created even when the result reports a failure.
        Debug.Log("hsp_myProfile_loadMyProfile_onMyProfileLoad : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLoadMyProfileCB) {
            int myProfileNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref myProfileNum);
            HSPMyProfile myProfile = new HSPMyProfile (myProfileNum);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPLoadMyProfileCB)obj).OnMyProfileLoad(myProfile, result);
        }
    }

    /// <summary>
    /// The report and confirm answers in this group all use a two-field payload: handler number,
    /// then result number.
    /// </summary>
    public void hsp_myProfile_reportNickname_onReport(string res) {
        Debug.Log("hsp_myProfile_reportNickname_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportNicknameCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportNicknameCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_reportTodayWords_onReport(string res) {
        Debug.Log("hsp_myProfile_reportTodayWords_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportTodayWordsCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportTodayWordsCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_deleteProfileImage_onDelete(string res) {
        Debug.Log("hsp_myProfile_deleteProfileImage_onDelete : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPDeleteProfileImageCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPDeleteProfileImageCB)obj).OnDelete(result);
        }
    }

    /// <summary>
    /// Serves both forms of hsp_myProfile_requestCertificationNo, which send to the same Java
    /// method name.
    /// </summary>
    public void hsp_myProfile_requestCertificationNo_onReport(string res) {
        Debug.Log("hsp_myProfile_requestCertificationNo_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPRequestCertificationNoCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPRequestCertificationNoCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_reportPhoneNo_onReport(string res) {
        Debug.Log("hsp_myProfile_reportPhoneNo_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportPhoneNoCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportPhoneNoCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_reportBirthDate_onReport(string res) {
        Debug.Log("hsp_myProfile_reportBirthDate_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportBirthDateCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportBirthDateCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_reportGender_onReport(string res) {
        Debug.Log("hsp_myProfile_reportGender_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportGenderCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportGenderCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_reportIdpID_onReport(string res) {
        Debug.Log("hsp_myProfile_reportIdpID_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportIdpIDCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportIdpIDCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_reportGameUserData_onReport(string res) {
        Debug.Log("hsp_myProfile_reportGameUserData_onReport : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportGameUserDataCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPReportGameUserDataCB)obj).OnReport(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_confirmToExposeOnline_onConfirm(string res) {
        Debug.Log("hsp_myProfile_confirmToExposeOnline_onConfirm : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPConfirmToExposeOnlineCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPConfirmToExposeOnlineCB)obj).OnConfirm(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_confirmToExposeAge_onConfirm(string res) {
        Debug.Log("hsp_myProfile_confirmToExposeAge_onConfirm : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPConfirmToExposeAgeCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPConfirmToExposeAgeCB)obj).OnConfirm(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_confirmToExposeGender_onConfirm(string res) {
        Debug.Log("hsp_myProfile_confirmToExposeGender_onConfirm : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPConfirmToExposeGenderCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPConfirmToExposeGenderCB)obj).OnConfirm(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_confirmToExposeIdpID_onConfirm(string res) {
        Debug.Log("hsp_myProfile_confirmToExposeIdpID_onConfirm : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPConfirmToExposeIdpIDCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPConfirmToExposeIdpIDCB)obj).OnConfirm(result);
        }
    }

    /// <summary>
    /// Same two-field payload: handler number, then result number.
    /// </summary>
    public void hsp_myProfile_confirmToUseAddressbook_onConfirm(string res) {
        Debug.Log("hsp_myProfile_confirmToUseAddressbook_onConfirm : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPConfirmToUseAddressbookCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPConfirmToUseAddressbookCB)obj).OnConfirm(result);
        }
    }

    /// <summary>
    /// Carries no data; listeners are told only that all properties changed and have to re-read
    /// what they need.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileAllPropertiesChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileAllPropertiesChange : " + res);
        
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileAllPropertiesChange();
        }
    }

    /// <summary>
    /// The only field is an int passed to listeners as yearMonth, while
    /// hsp_myProfile_reportBirthDate sends year, month and day separately.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileBirthDateChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileBirthDateChange : " + res);
        
        int yearMonth = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref yearMonth);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileBirthDateChange(yearMonth);
        }
    }

    /// <summary>
    /// One bool field, passed unchanged to every listener.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeAgeChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeAgeChange : " + res);
        
        bool isExposeAge = false;
        HSPUnityPlugin.GetBoolValue(ref res, ref isExposeAge);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileExposeAgeChange(isExposeAge);
        }
    }

    /// <summary>
    /// One bool field, passed unchanged to every listener.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeGenderChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeGenderChange : " + res);
        
        bool isExposeGender = false;
        HSPUnityPlugin.GetBoolValue(ref res, ref isExposeGender);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileExposeGenderChange(isExposeGender);
        }
    }

    /// <summary>
    /// Carries no data, not even which identity provider changed.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeIdpIDChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeIdpIDChange : " + res);
        
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileExposeIdpIDChange();
        }
    }

    /// <summary>
    /// One bool field, passed unchanged to every listener.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeOnlineChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileExposeOnlineChange : " + res);
        
        bool isExposeOnline = false;
        HSPUnityPlugin.GetBoolValue(ref res, ref isExposeOnline);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileExposeOnlineChange(isExposeOnline);
        }
    }

    /// <summary>
    /// One string field, passed unchanged to every listener.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileGameUserDataChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileGameUserDataChange : " + res);
        
        string gameUserData = string.Empty;
        HSPUnityPlugin.GetStringValue(ref res, ref gameUserData);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileGameUserDataChange(gameUserData);
        }
    }

    /// <summary>
    /// One int field, cast to HSPGender without a range check.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileGenderChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileGenderChange : " + res);
        
        int gender = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref gender);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileGenderChange((HSPGender)gender);
        }
    }

    /// <summary>
    /// Carries no data.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileIdpIDChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileIdpIDChange : " + res);
        
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileIdpIDChange();
        }
    }

    /// <summary>
    /// Carries no data, so listeners fetch a new image URL themselves, for example through
    /// GetProfileImageURL.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileImageChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileImageChange : " + res);
        
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileImageChange();
        }
    }

    /// <summary>
    /// One string field with the new nickname.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileNicknameChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileNicknameChange : " + res);
        
        string nickname = string.Empty;
        HSPUnityPlugin.GetStringValue(ref res, ref nickname);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileNicknameChange(nickname);
        }
    }

    /// <summary>
    /// One string field with the new phone number.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfilePhoneNoChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfilePhoneNoChange : " + res);
        
        string phoneNo = string.Empty;
        HSPUnityPlugin.GetStringValue(ref res, ref phoneNo);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfilePhoneNoChange(phoneNo);
        }
    }

    /// <summary>
    /// One string field with the new words.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileTodayWordsChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileTodayWordsChange : " + res);
        
        string todayWords = string.Empty;
        HSPUnityPlugin.GetStringValue(ref res, ref todayWords);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileTodayWordsChange(todayWords);
        }
    }

    /// <summary>
    /// One bool field, the new address-book flag.
    /// </summary>
    public void hsp_myProfile_addMyProfileChangeListener_onMyProfileUseAddressBookChange(string res) {
        Debug.Log("hsp_myProfile_addMyProfileChangeListener_onMyProfileUseAddressBookChange : " + res);
        
        bool useAddressBook = false;
        HSPUnityPlugin.GetBoolValue(ref res, ref useAddressBook);
        foreach (HSPChangeMyProfileListener listener in sChangeMyProfileListenerSet){
            listener.OnMyProfileUseAddressBookChange(useAddressBook);
        }
    }

    //***************************************************************************************************
    //Payment CallBack
    //***************************************************************************************************

    public void hsp_payment_purchase_onPurchase(string res) {
        // Serves both purchase forms and uses a two-field payload: handler number, then result
        // number.
        Debug.Log("hsp_payment_purchase_onPurchase : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPPurchaseCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPPurchaseCB)obj).OnPurchase(result);
        }
    }

    //***************************************************************************************************
    //Profile CallBack
    //***************************************************************************************************

    public void hsp_profile_requestProfileImageUrls_onProfileImageUrlsReceive(string res) {
        // Payload order: handler number, count, that many URL strings, result number.
        Debug.Log("hsp_profile_requestProfileImageUrls_onProfileImageUrlsReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPRequestProileImageUrlsCB) {

            List<string> urlList = new List<string> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                // Starts as null rather than empty; what is stored depends on what GetStringValue
                // writes.
                String url = null;
                HSPUnityPlugin.GetStringValue(ref res, ref url);
                urlList.Add (url);
            }
           
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPRequestProileImageUrlsCB)obj).OnProfileImageUrlsReceive(urlList, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, that many profile numbers, result number.
    /// </summary>
    public void hsp_profile_loadProfiles_onProfilesLoad(string res) {
        Debug.Log("hsp_profile_loadProfiles_onProfilesLoad : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPLoadProfilesCB) {
            List<HSPProfile> profileList = new List<HSPProfile> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i) {
                int profileNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref profileNum);
                HSPProfile profile = new HSPProfile (profileNum);
                profileList.Add(profile);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPLoadProfilesCB)obj).OnProfilesLoad(profileList, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, detailed-profile number, result number.
    /// </summary>
    public void hsp_profile_loadDetailedProfile_onDetailedProfileLoad(string res) {
        Debug.Log("hsp_profile_loadDetailedProfile_onDetailedProfileLoad : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLoadDetailedProfileCB) {
            int detailedProfileNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref detailedProfileNum);
            HSPDetailedProfile detailedProfile = new HSPDetailedProfile (detailedProfileNum);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPLoadDetailedProfileCB)obj).OnDetailedProfileLoad(detailedProfile, result);
        }
    }

    //***************************************************************************************************
    //Ranking CallBack
    //***************************************************************************************************

    public void hsp_ranking_loadRankings_onRankingsLoad(string res) {
        // Payload order: handler number, count, ranking numbers, then a unit int, a period int and
        // the result number.
        Debug.Log("hsp_ranking_loadRankings_onRankingsLoad : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLoadRankingsCB) {
            
            List<HSPRanking> rankingList = new List<HSPRanking> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                int rankingNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref rankingNum);
                HSPRanking ranking = new HSPRanking (rankingNum);
                rankingList.Add (ranking);
            }

            int unit = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref unit);
            int hspRankingPeriod = 0;
            // Cast to HSPRankingPeriod without a range check.
            HSPUnityPlugin.GetIntValue(ref res, ref hspRankingPeriod);

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);



            ((HSPLoadRankingsCB)obj).OnRankingsLoad(rankingList, unit, (HSPRankingPeriod)hspRankingPeriod, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, ranking number or -1, result number.
    /// </summary>
    public void hsp_ranking_loadRanking_onRankingLoad(string res) {
        Debug.Log("hsp_ranking_loadRanking_onRankingLoad : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLoadRankingCB) {
            int rankingNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref rankingNum);
            HSPRanking ranking = null;
            // -1 stands for no ranking, and the callback then gets null; any other value, 0
            // included, is wrapped.
            if (rankingNum != -1) {
                ranking = new HSPRanking (rankingNum);
            }
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPLoadRankingCB)obj).OnRankingLoad(ranking, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, that many score numbers, result number.
    /// </summary>
    public void hsp_ranking_queryScores_onScoresReceive(string res) {
        Debug.Log("hsp_ranking_queryScores_onScoresReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPQueryScoresCB) {
            
            List<HSPScore> scoreList = new List<HSPScore> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                int scoreNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref scoreNum);
                HSPScore score = new HSPScore (scoreNum);
                scoreList.Add (score);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryScoresCB)obj).OnScoresReceive(scoreList, result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_ranking_reportRankingScore_onRankingReport(string res) {
        Debug.Log("hsp_ranking_reportRankingScore_onRankingReport : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPReportRankingCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            ((HSPReportRankingCB)obj).OnRankingReport(result);
        }
    }

    /// <summary>
    /// Payload order: handler number, own score number, count, that many score numbers, result
    /// number. The own score is read before the list and is wrapped in HSPScore whatever its value.
    /// </summary>
    public void hsp_ranking_queryScoresByScope_onScoresReceive(string res) {
        Debug.Log("hsp_ranking_queryScoresByScope_onScoresReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryScoresByScopeCB) {
            int scoreNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref scoreNum);
            HSPScore myScore = new HSPScore (scoreNum);


            List<HSPScore> scoreList = new List<HSPScore> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                int aScoreNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref aScoreNum);
                HSPScore score = new HSPScore (aScoreNum);
                scoreList.Add (score);
            }
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryScoresByScopeCB)obj).OnScoresReceive(myScore, scoreList, result);
        }
    }

    /// <summary>
    /// Same layout and callback type as the current-scores answer, so one HSPQueryScoresByScopeCB
    /// cannot tell current from previous scores by its arguments.
    /// </summary>
    public void hsp_ranking_queryPreviousScoresByScope_onScoresReceive(string res) {
        Debug.Log("hsp_ranking_queryPreviousScoresByScope_onScoresReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryScoresByScopeCB) {
            int scoreNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref scoreNum);
            HSPScore myScore = new HSPScore (scoreNum);


            List<HSPScore> scoreList = new List<HSPScore> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                int aScoreNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref aScoreNum);
                HSPScore score = new HSPScore (aScoreNum);
                scoreList.Add (score);
            }
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryScoresByScopeCB)obj).OnScoresReceive(myScore, scoreList, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, that many score numbers, result number; unlike the
    /// scope query there is no separate own score.
    /// </summary>
    public void hsp_ranking_queryScoresAroundMemberNo_onScoresReceive(string res) {
        Debug.Log("hsp_ranking_queryScoresAroundMemberNo_onScoresReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryScoresAroundMemberNoCB) {

            List<HSPScore> scoreList = new List<HSPScore> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                int scoreNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref scoreNum);
                HSPScore score = new HSPScore (scoreNum);
                scoreList.Add (score);
            }
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryScoresAroundMemberNoCB)obj).OnScoresReceive(scoreList, result);
        }
    }

    /// <summary>
    /// Same layout and callback type as the current around-member answer.
    /// </summary>
    public void hsp_ranking_queryPreviousScoresAroundMemberNo_onScoresReceive(string res) {
        Debug.Log("hsp_ranking_queryPreviousScoresAroundMemberNo_onScoresReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryScoresAroundMemberNoCB) {
            
            List<HSPScore> scoreList = new List<HSPScore> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                int scoreNum = 0;
                HSPUnityPlugin.GetIntValue(ref res, ref scoreNum);
                HSPScore score = new HSPScore (scoreNum);
                scoreList.Add (score);
            }
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryScoresAroundMemberNoCB)obj).OnScoresReceive(scoreList, result);
        }
    }

    //***************************************************************************************************
    //Result CallBack
    //***************************************************************************************************

    public void hsp_result_requestResultPageURL_onResultPageURLReceive(string res) {
        // Payload order: handler number, URL string, result number; the URL starts as null before
        // the read.
        Debug.Log("hsp_result_requestResultPageURL_onResultPageURLReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPRequestResultPageURLCB) {
            string resultPageUrl = null;
            HSPUnityPlugin.GetStringValue(ref res, ref resultPageUrl);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPRequestResultPageURLCB)obj).OnResultPageURLReceive(resultPageUrl, result);
        }
    }

    //***************************************************************************************************
    //Service_Properties CallBack
    //***************************************************************************************************

    public void hsp_serviceProperties_loadServiceProperties_onServicePropertiesLoad(string res) {
        // Payload is the handler number followed by the result number; the properties themselves
        // are read later through the getters, not from this payload.
        Debug.Log("hsp_serviceProperties_loadServiceProperties_onServicePropertiesLoad : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPLoadServicePropertiesCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);


            ((HSPLoadServicePropertiesCB)obj).OnServicePropertiesLoad(result);
        }
    }

    //***************************************************************************************************
    //Social CallBack
    //***************************************************************************************************
    
    public void hsp_social_followMembers_onMembersFollow(string res) {
        // Payload order: handler number, count, that many long member numbers, result number.
        Debug.Log("hsp_social_followMembers_onMembersFollow : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFollowMembersCB) {

            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFollowMembersCB)obj).OnMembersFollow(memberNoList, result);
        }
    }

    /// <summary>
    /// Same layout as the follow answer: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_blockMembers_onMembersBlock(string res) {
        Debug.Log("hsp_social_blockMembers_onMembersBlock : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPBlockMembersCB) {
            
            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPBlockMembersCB)obj).OnMembersBlock(memberNoList, result);
        }
    }

    /// <summary>
    /// Unlike follow, the answer holds no member list: handler number, then result number.
    /// </summary>
    public void hsp_social_unfollowMembers_onMembersUnfollow(string res) {
        Debug.Log("hsp_social_unfollowMembers_onMembersUnfollow : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPUnfollowMembersCB) {
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPUnfollowMembersCB)obj).OnMembersUnfollow(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_social_unblockMembers_onMembersUnblock(string res) {
        Debug.Log("hsp_social_unblockMembers_onMembersUnblock : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPUnblockMembersCB) {
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPUnblockMembersCB)obj).OnMembersUnblock(result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, result number.
    /// </summary>
    public void hsp_social_queryFollowingMemberCount_onMemberCountReceive(string res) {
        Debug.Log("hsp_social_queryFollowingMemberCount_onMemberCountReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryFollowingMemberCountCB) {
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryFollowingMemberCountCB)obj).OnMemberCountReceive(count, result);
        }
    }

    /// <summary>
    /// Same layout as the following count: handler number, count, result number.
    /// </summary>
    public void hsp_social_queryBlockingMemberCount_onMemberCountReceive(string res) {
        Debug.Log("hsp_social_queryBlockingMemberCount_onMemberCountReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryBlockingMemberCountCB) {
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryBlockingMemberCountCB)obj).OnMemberCountReceive(count, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_queryFollowingMembers_onMembersReceive(string res) {
        Debug.Log("hsp_social_queryFollowingMembers_onMembersReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryFollowingMembersCB) {

            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryFollowingMembersCB)obj).OnMembersReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Same member-list layout: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_queryBlockingMembers_onMembersReceive(string res) {
        Debug.Log("hsp_social_queryBlockingMembers_onMembersReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryBlockingMembersCB) {
            
            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryBlockingMembersCB)obj).OnMembersReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Same member-list layout: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_queryFollowers_onMembersReceive(string res) {
        Debug.Log("hsp_social_queryFollowers_onMembersReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPQueryFollowersCB) {
            
            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryFollowersCB)obj).OnMembersReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Same member-list layout: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_queryMembersRecommended_onMembersReceive(string res) {
        Debug.Log("hsp_social_queryMembersRecommended_onMembersReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryMembersRecommendedCB) {

            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryMembersRecommendedCB)obj).OnMembersReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Same member-list layout: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_queryMembersWithNickname_onMembersReceive(string res) {
        Debug.Log("hsp_social_queryMembersWithNickname_onMembersReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryMembersWithNicknameCB) {
            
            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPQueryMembersWithNicknameCB)obj).OnMembersReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Same member-list layout: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_queryMembersPlayedGame_onMembersReceive(string res) {
        Debug.Log("hsp_social_queryMembersPlayedGame_onMembersReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryMembersPlayedGameCB) {

            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryMembersPlayedGameCB)obj).OnMembersReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Same member-list layout: handler number, count, long member numbers, result number.
    /// </summary>
    public void hsp_social_queryFollowingMembersPlayedGame_onMembersReceive(string res) {
        Debug.Log("hsp_social_queryFollowingMembersPlayedGame_onMembersReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryFollowingMembersPlayedGameCB) {

            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryFollowingMembersPlayedGameCB)obj).OnMembersReceive(memberNoList, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, member count and long member numbers, then a second count and
    /// that many ID strings, then the result number.
    /// </summary>
    public void hsp_social_queryFollowingMemberIDs_onMemberIDsReceive(string res) {
        Debug.Log("hsp_social_queryFollowingMemberIDs_onMemberIDsReceive : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPQueryFollowingMemberIDsCB) {
            
            List<long> memberNoList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long memberNo = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref memberNo);
                memberNoList.Add (memberNo);
            }

            List<string> idList = new List<string> ();
            int count2 = 0;
            // The second count is read on its own; nothing checks that it equals the first, so the
            // two lists can differ in length.
            HSPUnityPlugin.GetIntValue(ref res, ref count2);
            for (int i2 = 0; i2 < count2; ++i2){
                String id = null;
                HSPUnityPlugin.GetStringValue(ref res, ref id);
                idList.Add (id);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPQueryFollowingMemberIDsCB)obj).OnMemberIDsReceive(memberNoList, idList, result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_social_sendRecommendingSMS_onSMSSend(string res) {
        Debug.Log("hsp_social_sendRecommendingSMS_onSMSSend : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPSendRecommendingSMSCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPSendRecommendingSMSCB)obj).OnSMSSend(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_social_sendRecommendingEmail_onEmailSend(string res) {
        Debug.Log("hsp_social_sendRecommendingEmail_onEmailSend : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPSendRecommendingEmailCB) {
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPSendRecommendingEmailCB)obj).OnEmailSend(result);
        }
    }

    //***************************************************************************************************
    //UI_Launcher CallBack
    //***************************************************************************************************

    public void hsp_uiLauncher_uiEventListener_onShow(string res){
        // The payload is only logged; every UI event listener's OnShow runs in list order.
        Debug.Log("hsp_uiLauncher_uiEventListener_onShow : " + res);

        foreach (HSPUiEventListener listener in sUiEventListnerSet){
            listener.OnShow();
        }
    }
    /// <summary>
    /// Same listeners as onShow, calling OnClose; changing the list inside a listener makes the
    /// enumerator throw.
    /// </summary>
    public void hsp_uiLauncher_uiEventListener_onClose(string res){
        Debug.Log("hsp_uiLauncher_uiEventListener_onClose : " + res);
        
        foreach (HSPUiEventListener listener in sUiEventListnerSet){
            listener.OnClose();
        }
    }

    //***************************************************************************************************
    //Facebook CallBack
    //***************************************************************************************************

    public void hsp_facebook_login_onLogin(string res) {
        // The Facebook answers in this group use a two-field payload (handler number, then result
        // number), except the user-name answer.
        Debug.Log("hsp_facebook_login_onLogin : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookLoginCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookLoginCB)obj).OnLogin(result);
        }

    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_logout_onLogout(string res) {
        Debug.Log("hsp_facebook_logout_onLogout : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookLogoutCB) {
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookLogoutCB)obj).OnLogout(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_verifyAuthentication_onAuthenticationVerify(string res) {
        Debug.Log("hsp_facebook_verifyAuthentication_onAuthenticationVerify : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookVerifyAuthenticationCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookVerifyAuthenticationCB)obj).OnAuthenticationVerify(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_feed_onFeed(string res) {
        Debug.Log("hsp_facebook_feed_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookFeedCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookFeedCB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_uploadSreenShot_onImageUpload(string res) {
        Debug.Log("hsp_facebook_uploadSreenShot_onImageUpload : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookUploadScreenShotCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookUploadScreenShotCB)obj).OnImageUpload(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_uploadImagePath_onImageUpload(string res) {
        Debug.Log("hsp_facebook_uploadImagePath_onImageUpload : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookUploadImageCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookUploadImageCB)obj).OnImageUpload(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_feedByUI_onFeed(string res) {
        Debug.Log("hsp_facebook_feedByUI_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookFeedByUICB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookFeedByUICB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_uploadSreenShotByUI_onImageUpload(string res) {
        Debug.Log("hsp_facebook_uploadSreenShotByUI_onImageUpload : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookUploadScreenShotByUICB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookUploadScreenShotByUICB)obj).OnImageUpload(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_facebook_uploadImagePathByUI_onImageUpload(string res) {
        Debug.Log("hsp_facebook_uploadImagePathByUI_onImageUpload : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPFacebookUploadImageByUICB) {

        int resultNum = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
        HSPResult result = new HSPResult (resultNum);

        ((HSPFacebookUploadImageByUICB)obj).OnImageUpload(result);
        }
    }

    /// <summary>
    /// Payload order: handler number, user-name string, result number.
    /// </summary>
    public void hsp_facebook_requestUserName_onUserNameReceive(string res) {
        Debug.Log("hsp_facebook_requestUserName_onUserNameReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPFacebookRequestUserNameCB) {
            string userName = string.Empty;
            HSPUnityPlugin.GetStringValue(ref res, ref userName);

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPFacebookRequestUserNameCB)obj).OnUserNameReceive(userName, result);
        }
    }

    //***************************************************************************************************
    //Twitter CallBack
    //***************************************************************************************************
    
    public void hsp_twitter_login_onLogin(string res) {
        // The Twitter answers in this group use a two-field payload (handler number, then result
        // number), except the user-name and friend answers.
        Debug.Log("hsp_twitter_login_onLogin : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterLoginCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterLoginCB)obj).OnLogin(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_logout_onLogout(string res) {
        Debug.Log("hsp_twitter_logout_onLogout : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterLogoutCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterLogoutCB)obj).OnLogout(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_verifyAuthentication_onAuthenticationVerify(string res) {
        Debug.Log("hsp_twitter_verifyAuthentication_onAuthenticationVerify : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterVerifyAuthenticationCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterVerifyAuthenticationCB)obj).OnAuthenticationVerify(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_feed_onFeed(string res) {
        Debug.Log("hsp_twitter_feed_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterFeedCB) {

        int resultNum = 0;
        HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
        HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterFeedCB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_feedScreenShot_onFeed(string res) {
        Debug.Log("hsp_twitter_feedScreenShot_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterFeedScreenShotCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
        HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterFeedScreenShotCB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_feedImagePath_onFeed(string res) {
        Debug.Log("hsp_twitter_feedImagePath_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterFeedImageCB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterFeedImageCB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_feedByUI_onFeed(string res) {
        Debug.Log("hsp_twitter_feedByUI_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterFeedByUICB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterFeedByUICB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_feedScreenShotByUI_onFeed(string res) {
        Debug.Log("hsp_twitter_feedScreenShotByUI_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterFeedScreenShotByUICB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterFeedScreenShotByUICB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload is the handler number followed by the result number.
    /// </summary>
    public void hsp_twitter_feedImagePathByUI_onFeed(string res) {
        Debug.Log("hsp_twitter_feedImagePathByUI_onFeed : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPTwitterFeedImageByUICB) {

            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPTwitterFeedImageByUICB)obj).OnFeed(result);
        }
    }

    /// <summary>
    /// Payload order: handler number, user-name string, result number.
    /// </summary>
    public void hsp_twitter_requestUserName_onUserNameReceive(string res) {
        Debug.Log("hsp_twitter_requestUserName_onUserNameReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPTwitterRequestUserNameCB) {
            string userName = string.Empty;
            HSPUnityPlugin.GetStringValue(ref res, ref userName);
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPTwitterRequestUserNameCB)obj).OnUserNameReceive(userName, result);
        }
    }
    
    /// <summary>
    /// Payload order: handler number, count, that many long ID codes, result number.
    /// </summary>
    public void hsp_twitter_requestFriendList_onFriendListReceive(string res) {
        Debug.Log("hsp_twitter_requestFriendList_onFriendListReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPTwitterRequestFriendListCB) {
            
            List<long> idCodes = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long idCode = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref idCode);
                idCodes.Add (idCode);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPTwitterRequestFriendListCB)obj).OnFriendListReceive(idCodes, result);
        }
    }
    
    /// <summary>
    /// Payload order: handler number, then three separately counted lists (long ID codes, status
    /// strings, screen-name strings), then the result number.
    /// </summary>
    public void hsp_twitter_requestFriendInfos_onFriendInfosReceive(string res) {
        Debug.Log("hsp_twitter_requestFriendInfos_onFriendInfosReceive : " + res);
        
        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];
        
        if (obj != null && obj is HSPTwitterRequestFriendInfosCB) {
            
            List<long> idCodeList = new List<long> ();
            int count = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count);
            for (int i = 0; i < count; ++i){
                long idCode = 0;
                HSPUnityPlugin.GetLongValue(ref res, ref idCode);
                idCodeList.Add (idCode);
            }

            List<string> statusTextList = new List<string> ();
            int count2 = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count2);
            // Each list is read with its own count and nothing checks that the counts match, so
            // callers should not assume the lists line up by index.
            for (int i2 = 0; i2 < count2; ++i2){
                string statusText = null;
                HSPUnityPlugin.GetStringValue(ref res, ref statusText);
                statusTextList.Add (statusText);
            }

            List<string> screenNameList = new List<string> ();
            int count3 = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref count3);
            for (int i3 = 0; i3 < count3; ++i3){
                string screenName = null;
                HSPUnityPlugin.GetStringValue(ref res, ref screenName);
                screenNameList.Add (screenName);
            }
            
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);
            
            ((HSPTwitterRequestFriendInfosCB)obj).OnFriendInfosReceive(idCodeList, statusTextList, screenNameList, result);
        }
    }

    //***************************************************************************************************
    //Util CallBack
    //***************************************************************************************************
    public void hsp_util_checkCheating_onCheatingCheck(string res) {
        // Payload order: handler number, a bool saying whether cheating was found, result number.
        Debug.Log("hsp_util_checkCheating_onCheatingCheck : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPCheckCheatingCB) {

            bool isCheatingFound = false;
            HSPUnityPlugin.GetBoolValue(ref res, ref isCheatingFound);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPCheckCheatingCB)obj).OnCheatingCheck(isCheatingFound, result);
        }
    }

    /// <summary>
    /// Payload order: handler number, a bool saying whether the device is cracked, result number.
    /// </summary>
    public void hsp_util_checkCrackedDevice_onCrackedDeviceCheck(string res) {
        Debug.Log("hsp_util_checkCrackedDevice_onCrackedDeviceCheck : " + res);

        int handlerNum = -1;
        HSPUnityPlugin.GetIntValue(ref res, ref handlerNum);
        object obj = sHandlerMap[handlerNum];

        if (obj != null && obj is HSPCheckCrackedDeviceCB) {
            bool isCrackedDevice = false;
            HSPUnityPlugin.GetBoolValue(ref res, ref isCrackedDevice);
            int resultNum = 0;
            HSPUnityPlugin.GetIntValue(ref res, ref resultNum);
            HSPResult result = new HSPResult (resultNum);

            ((HSPCheckCrackedDeviceCB)obj).OnCrackedDeviceCheck(isCrackedDevice, result);
        }

    }
    #endregion
}
