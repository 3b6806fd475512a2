/*
 * Wraps native service-property calls for Unity: LoadServiceProperties starts an asynchronous
 * load, and its reply reaches the callback stored in a shared handler map under an integer key.
 * The other public methods call the native side directly and return its answer. GetWebURL and
 * GetServerAddress first turn an enum value into a fixed lookup string. GetServerAddress logs
 * after choosing that string, so the name appears in its log line; the other methods log before
 * doing anything.
 */
using UnityEngine;
using System;

public class HSPServiceProperties
{
	private const string LOG_TAG = "[HSPServiceProperties] ";

	#region Enum
	
	/// <summary>
	/// Members are numbered 0 to 14 in order, and GetServerAddress maps each one to an upper-case
	/// name. A member added without a matching branch there sends string.Empty.
	/// </summary>
	public enum HSPServerName
	{
	    HSP_SERVERNAME_NOTICE = 0,
	    HSP_SERVERNAME_GAME_INDICATOR_BIP = 1,
	    HSP_SERVERNAME_MFS = 2,
	    HSP_SERVERNAME_CS = 3,
	    HSP_SERVERNAME_IMAGE = 4,
	    HSP_SERVERNAME_IMAGE_RESIZE = 5,
	    HSP_SERVERNAME_GAME_PLUS = 6,
	    HSP_SERVERNAME_STABILITY_BIP = 7,
	    HSP_SERVERNAME_SILOS = 8,
	    HSP_SERVERNAME_LOGIN = 9,
	    HSP_SERVERNAME_GAMESVR = 10,
	    HSP_SERVERNAME_NOMAD = 11,
	    HSP_SERVERNAME_RTA_BIP = 12,
	    HSP_SERVERNAME_PHOTO = 13,
	    HSP_SERVERNAME_LCS = 14,
	}
	
	/// <summary>
	/// GetLaunchingState casts the native integer straight into this type, so a named value results
	/// only when that integer equals one of these numbers.
	/// </summary>
	public enum HSPLaunchingState
	{
	    HSP_LAUNCHINGSTATE_OK = 0,
	    HSP_LAUNCHINGSTATE_GAME_INFO_FAIL = 1,
	    HSP_LAUNCHINGSTATE_CLIENT_VERSION_FAIL = 2,
	    HSP_LAUNCHINGSTATE_CLIENT_LATESET_VERSION_EXIST = 3,
	    HSP_LAUNCHINGSTATE_DRAMETOR_INSPECTION = 4,
	    HSP_LAUNCHINGSTATE_GAME_INSPECTION = 8,
	    HSP_LAUNCHINGSTATE_PLATFORM_INSPECTION = 10,
	    HSP_LAUNCHINGSTATE_RESOURCE_UPDATE_FAIL = 20,
	    HSP_LAUNCHINGSTATE_BLOCKED_DEVICE = 91,
	    HSP_LAUNCHINGSTATE_NOT_USABLE_DEVICE = 92,
	    HSP_LAUNCHINGSTATE_SERVICE_CLOSED = 98,
	    HSP_LAUNCHINGSTATE_INTERNAL_ERROR = 99,
	    HSP_LAUNCHINGSTATE_ACCESS_DENIED = 255,
	}
	
	/// <summary>
	/// GetWebURL maps each member, numbered 0 to 10, to a camel-case key. A member added without a
	/// branch there sends string.Empty.
	/// </summary>
	public enum HSPWebName
	{
	    HSP_WEBNAME_PRIVACY_URL = 0,
	    HSP_WEBNAME_TERMS_URL = 1,
	    HSP_WEBNAME_SMART_TERMS_URL = 2,
	    HSP_WEBNAME_DOWNLOAD_URL = 3,
	    HSP_WEBNAME_SMS_CERT_HELP_URL = 4,
	    HSP_WEBNAME_FAQ_URL = 5,
	    HSP_WEBNAME_PUNISH_INFO_URL = 6,
	    HSP_WEBNAME_MINI_BANNER_URL = 7,
	    HSP_WEBNAME_WEB_CS_URL = 8,
	    HSP_WEBNAME_GAME_REDIRECTION = 9,
	    HSP_WEBNAME_WEBUIBASE = 10,
	}
	
	#endregion

	#region Listener

	public interface HSPLoadServicePropertiesCB
	{
		void OnServicePropertiesLoad(HSPResult result);
	}

	#endregion

	#region Constructor

	public HSPServiceProperties() 
	{ 
	}

	#endregion

	#region PublicMethod
	

	public void LoadServiceProperties(HSPLoadServicePropertiesCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "LoadServiceProperties");
		// A key is taken even when callback is null, and the native load always receives it; with
		// a null callback there is simply no map entry under that key.
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_serviceProperties_loadServiceProperties (key);
	}

	public string GetWebURL(HSPWebName webName)
	{
		HSPUnityPlugin.Log (LOG_TAG + "GetWebURL");
		// This stays string.Empty for any value outside the eleven branches, for example
		// (HSPWebName)42, and that empty key is still passed to the native lookup.
		string getStr = string.Empty;
		if(webName == HSPWebName.HSP_WEBNAME_PRIVACY_URL)
		{
			getStr = "privacyUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_TERMS_URL)
		{
			getStr = "termsUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_SMART_TERMS_URL)
		{
			getStr = "smartTermsUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_DOWNLOAD_URL)
		{
			getStr = "downloadUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_SMS_CERT_HELP_URL)
		{
			getStr = "smsCertHelpUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_FAQ_URL)
		{
			getStr = "faqUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_PUNISH_INFO_URL)
		{
			getStr = "punishInfoUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_MINI_BANNER_URL)
		{
			getStr = "miniBannerUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_WEB_CS_URL)
		{
			getStr = "webCSUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_GAME_REDIRECTION)
		{
			getStr = "gameRedirectionUrl";
		}
		else if(webName == HSPWebName.HSP_WEBNAME_WEBUIBASE)
		{
			getStr = "webUiBase";
		}
		return HSPUnityPluginController.hsp_serviceProperties_getWebURL (getStr);
	}

	public string GetServerAddress(HSPServerName serverName)
	{
		// For example, HSP_SERVERNAME_IMAGE_RESIZE (5) gives "IMAGE_RESIZE". An unlisted value
		// leaves string.Empty, which is still logged and sent.
		string serverNameStr = string.Empty;
		if(serverName == HSPServerName.HSP_SERVERNAME_NOTICE)
		{
			serverNameStr = "NOTICE";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_GAME_INDICATOR_BIP)
		{
			serverNameStr = "GAME_INDICATOR_BIP";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_MFS)
		{
			serverNameStr = "MFS";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_CS)
		{
			serverNameStr = "CS";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_IMAGE)
		{
			serverNameStr = "IMAGE";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_IMAGE_RESIZE)
		{
			serverNameStr = "IMAGE_RESIZE";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_GAME_PLUS)
		{
			serverNameStr = "GAME_PLUS";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_STABILITY_BIP)
		{
			serverNameStr = "STABILITY_BIP";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_SILOS)
		{
			serverNameStr = "SILOS";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_LOGIN)
		{
			serverNameStr = "LOGIN";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_GAMESVR)
		{
			serverNameStr = "GAMESVR";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_NOMAD)
		{
			serverNameStr = "NOMAD";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_RTA_BIP)
		{
			serverNameStr = "RTA_BIP";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_PHOTO)
		{
			serverNameStr = "PHOTO";
		}
		else if(serverName == HSPServerName.HSP_SERVERNAME_LCS)
		{
			serverNameStr = "LCS";
		}

		HSPUnityPlugin.Log (LOG_TAG + "GetServerAddress : " + serverNameStr);

		return HSPUnityPluginController.hsp_serviceProperties_getServerAddress (serverNameStr);
	}


	public HSPLaunchingState GetLaunchingState()
	{
		HSPUnityPlugin.Log (LOG_TAG + "GetLaunchingState");
		// The cast is unchecked: a native 99 becomes HSP_LAUNCHINGSTATE_INTERNAL_ERROR, while a
		// number with no member, such as 5, keeps its numeric value inside the enum.
		return (HSPLaunchingState)HSPUnityPluginController.hsp_serviceProperties_getLaunchingState ();
	}

	public int GetMaxRankingSize()
	{
		HSPUnityPlugin.Log (LOG_TAG + "GetMaxRankingSize");
		return (int)HSPUnityPluginController.hsp_serviceProperties_getMaxRankingSize ();
	}


	#endregion	
}
