/*
 * Provides static Twitter wrappers for login, logout, authentication checks, posting text,
 * screenshots or image files (with or without a UI), and friend lookups. Each one takes a key,
 * stores the callback under it in the shared handler map when one is given, and passes its
 * arguments and the key to a native call. Replies come back later through the matching callback
 * interface. The two screenshot methods first ask Unity to capture the screen to a fixed file
 * name, and RequestFriendInfos copies its id list into an array before calling.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HSPTwitter
{	
	private const string LOG_TAG = "[HSPTwitter] ";

	#region Listener

	public interface HSPTwitterLoginCB
	{
		void OnLogin(HSPResult result);
	}

	public interface HSPTwitterLogoutCB
	{
		void OnLogout(HSPResult result);
	}

	public interface HSPTwitterVerifyAuthenticationCB
	{
		void OnAuthenticationVerify(HSPResult result);
	}

	public interface HSPTwitterFeedCB
	{
		void OnFeed(HSPResult result);
	}

	/// <summary>
	/// The feed callback interfaces share one method signature but are distinct types, so each Feed
	/// variant accepts only its own interface.
	/// </summary>
	public interface HSPTwitterFeedScreenShotCB
	{
		void OnFeed(HSPResult result);
	}

	public interface HSPTwitterFeedImageCB
	{
		void OnFeed(HSPResult result);
	}

	public interface HSPTwitterFeedByUICB
	{
		void OnFeed(HSPResult result);
	}

	public interface HSPTwitterFeedScreenShotByUICB
	{
		void OnFeed(HSPResult result);
	}

	public interface HSPTwitterFeedImageByUICB
	{
		void OnFeed(HSPResult result);
	}

	public interface HSPTwitterRequestUserNameCB
	{
		void OnUserNameReceive(string name, HSPResult result);
	}

	public interface HSPTwitterRequestFriendListCB
	{
		void OnFriendListReceive(List<Int64> friendIds, HSPResult result);
	}
		
	/// <summary>
	/// This callback receives ids, names and image URLs as three separate lists.
	/// </summary>
	public interface HSPTwitterRequestFriendInfosCB
	{
		void OnFriendInfosReceive(List<Int64> idArray, List<string> nameArray, List<string> imageUrlArray, HSPResult result);
	}

	#endregion
	

	#region Constructor

	public HSPTwitter() 
	{ 
	}

	#endregion

	#region PublicMethod
	
	/// <summary>
	/// force is not read here; it is only forwarded with the key.
	/// </summary>
	public static void Login(bool force, HSPTwitterLoginCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "Login");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_login (force, key);
	}

	public static void Logout(HSPTwitterLogoutCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "Logout");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_logout (key);
	}

	public static void VerifyAuthentication(HSPTwitterVerifyAuthenticationCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "VerifyAuthentication");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_verifyAuthentication (key);
	}

	/// <summary>
	/// doAuthentication and message are only forwarded; nothing in this method checks login state
	/// first.
	/// </summary>
	public static void Feed(bool doAuthentication, string message, HSPTwitterFeedCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "Feed");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_feed (doAuthentication, message, key);
	}

	public static void FeedScreenShot(bool doAuthentication, string message, HSPTwitterFeedScreenShotCB callback)
	{
		// The capture is requested before the key is taken and before the native call. That call
		// receives no file path, only the flag, the message and the key.
		Application.CaptureScreenshot("twitterScreenShot.png");	
		HSPUnityPlugin.Log (LOG_TAG + "FeedScreenShot");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_feedScreenShot (doAuthentication, message, key);
	}
		
	/// <summary>
	/// imagePath is forwarded as given; this method does not check whether the file exists.
	/// </summary>
	public static void FeedImage(bool doAuthentication, string message, string imagePath, HSPTwitterFeedImageCB callback)
	{		
		HSPUnityPlugin.Log (LOG_TAG + "FeedImage");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_feedImagePath (doAuthentication, message, imagePath, key);
	}
	
	public static void FeedByUI(bool doAuthentication, string message, HSPTwitterFeedByUICB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "FeedByUI");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_feedByUI (doAuthentication, message, key);
	}
	
	public static void FeedScreenShotByUI(bool doAuthentication, string message, HSPTwitterFeedScreenShotByUICB callback)
	{
		// This uses the same file name as FeedScreenShot, so both methods write to one screenshot
		// file name.
		Application.CaptureScreenshot("twitterScreenShot.png");	
		HSPUnityPlugin.Log (LOG_TAG + "FeedScreenShotByUI");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_feedScreenShotByUI (doAuthentication, message, key);
	}
	
	public static void FeedImageByUI(bool doAuthentication, string message, string imagePath, HSPTwitterFeedImageByUICB callback)
	{		
		HSPUnityPlugin.Log (LOG_TAG + "FeedImageByUI");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_feedImagePathByUI (doAuthentication, message, imagePath, key);
	}

	/// <summary>
	/// idCode is a string here, as in RequestFriendList, and is forwarded unchanged.
	/// </summary>
	public static void RequestUserName(string idCode, HSPTwitterRequestUserNameCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "RequestUserName");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_requestUserName (idCode, key);
	}

	public static void RequestFriendList(string idCode, HSPTwitterRequestFriendListCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "RequestFriendList");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_twitter_requestFriendList (idCode, key);
	}

	public static void RequestFriendInfos(List<Int64> idCodes, HSPTwitterRequestFriendInfosCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "RequestFriendInfos");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		// Unlike the string idCode in the two requests above, this method takes Int64 ids and
		// copies them in order into an array, so {10, 20} becomes [10, 20]. A null list throws at
		// Count after the callback has been stored.
		Int64[] idCodeArr = new Int64[idCodes.Count];
		int index = 0;
		foreach(Int64 idCode in idCodes)
		{
			idCodeArr[index] = idCode;
			index++;
		}
		HSPUnityPluginController.hsp_twitter_requestFriendInfos (idCodeArr, key);
	}
	#endregion
}
