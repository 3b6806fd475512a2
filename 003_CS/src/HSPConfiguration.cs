/*
 * Reads and writes the plugin's configuration through HSPUnityPluginController. Each getter and
 * setter logs its own name with HSPUnityPlugin.Log and then makes one controller call with its
 * arguments unchanged. No value is cached in C#, so every read reflects the native side at the
 * moment of the call and every write goes straight through. The string constants are grouped by
 * prefix into debug-level, locale and market codes for the string setters, and GetInstance hands
 * out one shared, lazily created object.
 */
using UnityEngine;

public class HSPConfiguration
{
	/// <summary>
	/// SetDebugLevel passes its argument through without checking it against these four values.
	/// </summary>
	public const string HSP_DEBUG_NONE		= "NONE";
	public const string HSP_DEBUG_LOW		= "LOW";
	public const string HSP_DEBUG_MIDDLE	= "MIDDLE";
	public const string HSP_DEBUG_HIGH		= "HIGH";
	
	/// <summary>
	/// SetLocale does not check its argument against these codes either.
	/// </summary>
	public const string HSP_LOCALE_JP		= "JP";
	public const string HSP_LOCALE_KR		= "KR";

	/// <summary>
	/// Market codes for SetMarketCode, which forwards any string unchanged.
	/// </summary>
	public const string HSP_MARKET_KG		= "KG";
	public const string HSP_MARKET_JG		= "JG";
	public const string HSP_MARKET_KS		= "KS";
	public const string HSP_MARKET_KT		= "KT";
	public const string HSP_MARKET_KL		= "KL";

	/// <summary>
	/// The class has no instance fields, so any instance behaves the same; the shared object only
	/// avoids repeated allocation.
	/// </summary>
	private static HSPConfiguration sInstance = null;
	/// <summary>
	/// The first call creates the object, and later calls return that same object.
	/// </summary>
	public static HSPConfiguration GetInstance()
	{
		if(sInstance == null)
		{
			sInstance = new HSPConfiguration();
		}
		return sInstance;
	}

	
	/// <summary>
	/// Nothing is cached, so each repeated call crosses to the native side again and may see a
	/// value changed in between.
	/// </summary>
	public bool IsEnforcedDeviceLogin()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] IsEnforcedDeviceLogin");
		return HSPUnityPluginController.hsp_configuration_isEnforcedDeviceLogin();
	}

	public bool IsRealLaunchingZone()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] IsRealLaunchingZone");
		return HSPUnityPluginController.hsp_configuration_isRealLaunchingZone();
	}

	/// <summary>
	/// Looks up an arbitrary item by key and pairs with SetConfigurationItem, which stores a key
	/// and value through the same controller.
	/// </summary>
	public string GetConfigurationItem(string key)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetConfigurationItem");
		return HSPUnityPluginController.hsp_configuration_getConfigurationItem(key);
	}


	/// <summary>
	/// Interval values travel as long in both directions with no conversion, so their unit is
	/// whatever the native side uses.
	/// </summary>
	public long GetHeartBeatTimeInterval()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetHeartBeatTimeInterval");
		return HSPUnityPluginController.hsp_configuration_getHeartBeatTimeInterval();
	}

	public string GetAddressLaunching()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetAddressLaunching");
		return HSPUnityPluginController.hsp_configuration_getAddressLaunching();
	}
	
	public string GetLaunchingZone()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetLaunchingZone");
		return HSPUnityPluginController.hsp_configuration_getLaunchingZone();
	}

	public long GetLncRefreshTimeInterval()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetLncRefreshTimeInterval");
		return HSPUnityPluginController.hsp_configuration_getLncRefreshTimeInterval();
	}

	public string GetDebugLevel()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetDebugLevel");
		return HSPUnityPluginController.hsp_configuration_getDebugLevel();
	}

	public string GetLocale()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetLocale");
		return HSPUnityPluginController.hsp_configuration_getLocale();
	}

	public string GetMarketCode()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetMarketCode");
		return HSPUnityPluginController.hsp_configuration_getMarketCode();
	}

	/// <summary>
	/// Timeouts, like the intervals, pass as long with no conversion or range check.
	/// </summary>
	public long GetTimeoutTCP()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetTimeoutTCP");
		return HSPUnityPluginController.hsp_configuration_getTimeoutTCP();
	}
	
	public long GetTimeoutHTTP()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] GetTimeoutHTTP");
		return HSPUnityPluginController.hsp_configuration_getTimeoutHTTP();
	}
	
	public bool IsResendFailedData()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] IsResendFailedData");
		return HSPUnityPluginController.hsp_configuration_isResendFailedData();
	}
	
	public bool IsShowUiVersionCheck()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] IsShowUiVersionCheck");
		return HSPUnityPluginController.hsp_configuration_isShowUiVersionCheck();
	}

	public bool IsShowUiMaintenance()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] IsShowUiMaintenance");
		return HSPUnityPluginController.hsp_configuration_isShowUiMaintenance();
	}

	public bool IsShowUiWelcomeMessage()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] IsShowUiWelcomeMessage");
		return HSPUnityPluginController.hsp_configuration_isShowUiWelcomeMessage();
	}
	
	public bool IsUsePush()
	{
		HSPUnityPlugin.Log("[HSPConfiguration] IsUsePush");
		return HSPUnityPluginController.hsp_configuration_isUsePush();
	}

	/// <summary>
	/// Setters return void and pass the value straight through; reading it back with the matching
	/// getter is the only way this class offers to confirm a write.
	/// </summary>
	public void SetEnforcedDeviceLogin(bool enforcedDeviceLogin)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetEnforcedDeviceLogin");
		HSPUnityPluginController.hsp_configuration_setEnforcedDeviceLogin(enforcedDeviceLogin);
	}

	public void SetHeartBeatTimeInterval(long time)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetHeartBeatTimeInterval");
		HSPUnityPluginController.hsp_configuration_setHeartBeatTimeInterval(time);
	}

	/// <summary>
	/// The key and value are forwarded as given, with no check that the key already exists.
	/// </summary>
	public void SetConfigurationItem(string key, string val)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetConfigurationItem");
		HSPUnityPluginController.hsp_configuration_setConfigurationItem(key, val);
	}
	
	public void SetLaunchingZone(string launchingZone)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetLaunchingZone");
		HSPUnityPluginController.hsp_configuration_setLaunchingZone(launchingZone);
	}
	
	public void SetAddressLaunching(string addressLaunching)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetAddressLaunching");
		HSPUnityPluginController.hsp_configuration_setAddressLaunching(addressLaunching);
	}
	
	public void SetLncRefreshTimeInterval(long lncRefreshTimeInterval)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetLncRefreshTimeInterval");
		HSPUnityPluginController.hsp_configuration_setLncRefreshTimeInterval(lncRefreshTimeInterval);
	}

	public void SetDebugLevel(string debugLevel)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetDebugLevel");
		HSPUnityPluginController.hsp_configuration_setDebugLevel(debugLevel);
	}
	
	public void SetLocale(string locale)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetLocale");
		HSPUnityPluginController.hsp_configuration_setLocale(locale);
	}

	public void SetMarketCode(string marketCode)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetMarketCode");
		HSPUnityPluginController.hsp_configuration_setMarketCode(marketCode);
	}

	/// <summary>
	/// Unlike the other setters, this one has no matching getter in the class.
	/// </summary>
	public void SetStoreId(string storeId)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetStoreId");
		HSPUnityPluginController.hsp_configuration_setStoreId(storeId);
	}


	public void SetTimeoutTCP(long timeoutTCP)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetTimeoutTCP");
		HSPUnityPluginController.hsp_configuration_setTimeoutTCP(timeoutTCP);
	}

	public void SetTimeoutHTTP(long timeoutHTTP)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetTimeoutHTTP");
		HSPUnityPluginController.hsp_configuration_setTimeoutHTTP(timeoutHTTP);
	}

	/// <summary>
	/// Its getter is IsShowUiWelcomeMessage, although this setter's name leaves out Show.
	/// </summary>
	public void SetUiWelcomeMessage(bool isShowUiWelcomeMessage)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetUiWelcomeMessage");
		HSPUnityPluginController.hsp_configuration_setUiWelcomeMessage(isShowUiWelcomeMessage);
	}

	public void SetShowUiVersionCheck(bool isShowUiVersionCheck)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetShowUiVersionCheck");
		HSPUnityPluginController.hsp_configuration_setShowUiVersionCheck(isShowUiVersionCheck);
	}

	public void SetShowUiMaintenance(bool isShowUiMaintenance)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetShowUiMaintenance");
		HSPUnityPluginController.hsp_configuration_setShowUiMaintenance(isShowUiMaintenance);
	}

	public void SetUsePush(bool isUsePush)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetUsePush");
		HSPUnityPluginController.hsp_configuration_setUsePush(isUsePush);
	}

	public void SetResendFailedData(bool isResendFailedData)
	{
		HSPUnityPlugin.Log("[HSPConfiguration] SetResendFailedData");
		HSPUnityPluginController.hsp_configuration_setResendFailedData(isResendFailedData);
	}
}
