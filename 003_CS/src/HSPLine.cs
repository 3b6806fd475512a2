/*
 * Offers static calls to a messaging integration on the native side. The checks and launches
 * return the native answer directly. The asynchronous requests register a callback under a handler
 * number first. HSPLineProfile is a plain managed record built from values rather than a native
 * handle, so unlike HSPGame it has nothing to queue for release when finalized. The send methods
 * convert receiver lists to arrays before crossing to native code. QueryLineFriends returns a list
 * of profiles with a total count through its callback. QueryMids returns a dictionary from member
 * number to mid string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HSPLine
{
	public class HSPLineProfile
	{
		private String mDisplayName;
		private String mMid;
		private String mThumbnailPhotoUrl;
		private String mPhotoUrl;
		private long mMemberNo;

		/// <summary>
		/// All five values are stored as given, with no null checks. The two photo URLs are kept
		/// apart so that GetPhotoUrl can choose between them.
		/// </summary>
		public HSPLineProfile(String displayName, String mid, String thumbnailPhotoUrl, String photoUrl, long memberNo)
		{
			mDisplayName = displayName;
			mMid = mid;
			mThumbnailPhotoUrl = thumbnailPhotoUrl;
			mPhotoUrl = photoUrl;
			mMemberNo = memberNo;
		}

		/// <summary>
		/// Only logs; there is no native number to queue for release.
		/// </summary>
		~HSPLineProfile()
		{
			HSPUnityPlugin.Log("[HSPLineProfile] ~HSPLineProfile");
		}

		public override string ToString()
		{
			HSPUnityPlugin.Log("[HSPLineProfile] ToString");
			return "[HSPLineProfile] DisplayName : " + mDisplayName + ", MId : " + mMid + ", ThumbnailPhotoURL : " + mThumbnailPhotoUrl + ", PhotoURL : " + mPhotoUrl + ", memberNo : " + mMemberNo;
		}

		public String GetDisplayName() {
			return mDisplayName;
		}

		public String GetMid() {
			return mMid;
		}

		/// <summary>
		/// true returns the thumbnail URL and false the full-size one. For example,
		/// GetPhotoUrl(true) yields the thumbnailPhotoUrl passed to the constructor.
		/// </summary>
		public String GetPhotoUrl(bool thumbnail)
		{
			if (thumbnail) {
				return mThumbnailPhotoUrl;
			}
			return mPhotoUrl;
		}

		public long GetMemberNo() {
			return mMemberNo;
		}
	}

	public interface HSPSendAppLinkMessageCB
	{
		void OnMessageSend(HSPResult result);
	}

	public interface HSPQueryLineFriendsCB
	{
		void OnFriendsReceive(List<HSPLineProfile> lineFriends, int totalLineFriendCount, HSPResult result);
	}

	public interface HSPQueryMidsCB
	{
		void OnMidsReceive(Dictionary<long, String> midDictionary, HSPResult result);
	}

	public HSPLine() { }
	
	/// <summary>
	/// Returns the native answer synchronously; no handler number or callback is involved.
	/// </summary>
	public static bool IsInstalled()
	{
		HSPUnityPlugin.Log("[HSPLineProfile] IsInstalled");
		return HSPUnityPluginController.hsp_line_isInstalled();
	}
	
	public static bool CanAuthorize()
	{
		HSPUnityPlugin.Log("[HSPLineProfile] CanAuthorize");
		return HSPUnityPluginController.hsp_line_canAuthorize();
	}
	
	public static bool IsAccountAuthorized()
	{
		HSPUnityPlugin.Log("[HSPLineProfile] IsAccountAuthorized");
		return HSPUnityPluginController.hsp_line_isAccountAuthorized();
	}
	
	public static void LaunchStore()
	{
		HSPUnityPlugin.Log("[HSPLineProfile] LaunchStore");
		HSPUnityPluginController.hsp_line_launchStore();
	}
	
	public static void LaunchLine()
	{
		HSPUnityPlugin.Log("[HSPLineProfile] LaunchLine");
		HSPUnityPluginController.hsp_line_launchLine();
	}

	public static bool SendTextMessage(String text)
	{
		HSPUnityPlugin.Log("[HSPLineProfile] SendTextMessage");
		return HSPUnityPluginController.hsp_line_sendTextMessage(text);
	}
	
	public static bool SendImageMessage(String imagePath)
	{
		HSPUnityPlugin.Log("[HSPLineProfile] SendImageMessage");
		return HSPUnityPluginController.hsp_line_sendImageMessage(imagePath);
	}
	
	public static void SendAppLinkMessageWithMid(List<String> receiverMidList, String text, String previewUrl, String subText, String altText, String linkText, String iLinkUri, String aLinkUri, HSPLine.HSPSendAppLinkMessageCB callback)
	{
		HSPUnityPlugin.Log("[HSPLineProfile] SendAppLinkMessageWithMid");
		
		// Receiver mids are copied into a string array in list order. A null list throws at Count
		// before any callback is stored.
		String[] forward = new String[receiverMidList.Count];
		
		int i = 0;
		foreach (String data in receiverMidList)
		{
			forward[i] = data;
			++i;
		}

		// Here registration happens after the copy, while QueryMids registers before copying.
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (null != callback) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		HSPUnityPluginController.hsp_line_sendAppLinkMessageWithMid(forward, text, previewUrl, subText, altText, linkText, iLinkUri, aLinkUri, handlerNum);
	}
	
	public static void SendAppLinkMessageWithMemberNo(List<long> receiverMemberNoList, String text, String previewUrl, String subText, String altText, String linkText, String iLinkUri, String aLinkUri, HSPLine.HSPSendAppLinkMessageCB callback)
	{
		HSPUnityPlugin.Log("[HSPLineProfile] SendAppLinkMessageWithMemberNo");
		
		long[] forward = new long[receiverMemberNoList.Count];
		
		int i = 0;
		foreach (long data in receiverMemberNoList)
		{
			forward[i] = data;
			++i;
		}

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (null != callback) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		HSPUnityPluginController.hsp_line_sendAppLinkMessageWithMemberNo(forward, text, previewUrl, subText, altText, linkText, iLinkUri, aLinkUri, handlerNum);
	}

	/// <summary>
	/// offset and count are passed unchanged. The callback receives totalLineFriendCount alongside
	/// the page of profiles.
	/// </summary>
	public static void QueryLineFriends(int offset, int count, HSPLine.HSPQueryLineFriendsCB callback) {

		HSPUnityPlugin.Log("[HSPLineProfile] QueryLineFriends");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (null != callback) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		HSPUnityPluginController.hsp_line_queryLineFriends(offset, count, handlerNum);
	}

	public static void QueryMids(List<long> memberNos, HSPLine.HSPQueryMidsCB callback) {

		HSPUnityPlugin.Log("[HSPLineProfile] QueryLineFriends");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (null != callback) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		// Copies member numbers in order. The answer maps member numbers to mid strings in a
		// Dictionary, so each number appears there at most once.
		long[] forward = new long[memberNos.Count];

		int i = 0;
		foreach (long data in memberNos)
		{
			forward[i] = data;
			++i;
		}
		HSPUnityPluginController.hsp_line_queryMids(forward, handlerNum);
	}
}
