/*
 * Wraps a native profile through an integer handle. Instance getters forward mProfileNum to
 * hsp_profile functions on HSPUnityPluginController, and the finalizer queues the handle for
 * release; HSPMyProfile derives from this class with the same handle. The static
 * RequestProfileImageUrls and LoadProfiles copy member numbers into an array and reply through
 * callbacks filed in sHandlerMap. GetDetailedProfile instead wraps a second handle that it gets
 * back synchronously.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HSPProfile
{
	public interface HSPRequestProileImageUrlsCB
	{
		void OnProfileImageUrlsReceive (List<String> urls, HSPResult result);
	}
	
	public interface HSPLoadProfilesCB
	{
		void OnProfilesLoad (List<HSPProfile> profiles, HSPResult result);
	}
	
	public interface HSPLoadDetailedProfileCB
	{
		void OnDetailedProfileLoad (HSPDetailedProfile detailedProfile, HSPResult result);
	}
	//=======================================================
	private int mProfileNum;
	//=======================================================
	
	public HSPProfile (int profileNum)
	{	
		HSPUnityPlugin.Log ("[HSPProfile] HSPProfile : " + profileNum);
		mProfileNum = profileNum;
	}
	~HSPProfile ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] ~HSPProfile : " + mProfileNum);
		HSPUnityPluginController.sReleaseObjectList.Add (mProfileNum);
	}
	
	public override String ToString ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] ToString");
		return HSPUnityPluginController.hsp_profile_toString (mProfileNum);
	}
	
	//=======================================================
	public long GetMemberNo ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] GetMemberNo");
		return HSPUnityPluginController.hsp_profile_getMemberNo (mProfileNum);
	}
	
	public String GetNickname ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] GetNickname");
		return HSPUnityPluginController.hsp_profile_getNickname (mProfileNum);
	}
	
	public bool IsValid ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] IsValid");
		return HSPUnityPluginController.hsp_profile_isValid (mProfileNum);
	}
	
	public bool IsOnlineExposed ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] IsOnlineExposed");
		return HSPUnityPluginController.hsp_profile_isOnlineExposed (mProfileNum);		
	}
	
	public DateTime GetLastLoginDate ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] GetLastLoginDate");
		String strLastLoginDate = HSPUnityPluginController.hsp_profile_getLastLoginDate (mProfileNum);

		System.DateTime dateTime = new System.DateTime ();
		// Uses the same 14-digit pattern as message dates; a mismatched string throws
		// FormatException and a null one ArgumentNullException, rather than returning a default
		// date.
		dateTime = DateTime.ParseExact (strLastLoginDate, "yyyyMMddHHmmss", null);
		
		return dateTime;
	}
	
	public int GetRecentPlayedGameNo ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] GetRecentPlayedGameNo");
		return HSPUnityPluginController.hsp_profile_getRecentPlayedGameNo (mProfileNum);	
	}
	
	public HSPDetailedProfile GetDetailedProfile ()
	{
		HSPUnityPlugin.Log ("[HSPProfile] GetDetailedProfile");
		int detailProfileNum = HSPUnityPluginController.hsp_profile_getDetailedProfile (mProfileNum);
		// Only a negative number yields null, and zero is a valid handle: -1 gives null while 0
		// gives new HSPDetailedProfile(0).
		if (detailProfileNum < 0) {
			return null;
		}
		return new HSPDetailedProfile (detailProfileNum);
	}
	
	public String GetProfileImageURL (bool isThumbnail)
	{
		HSPUnityPlugin.Log ("[HSPProfile] GetProfileImageURL");
		return HSPUnityPluginController.hsp_profile_getProfileImageURL (mProfileNum, isThumbnail);
	}
	
	static public void RequestProfileImageUrls (List<long> memberNos, bool isThumbnail, HSPRequestProileImageUrlsCB callback)
	{
		HSPUnityPlugin.Log ("[HSPProfile] RequestProfileImageUrls");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		// memberNos must not be null, because Count is read here. An empty list sends a
		// zero-length array, and the copy keeps the list order.
		long[] memberNoArray = new long[memberNos.Count];
		int i = 0;
		foreach (long item in memberNos) {
			memberNoArray [i] = item;
			i++;
	    };
		HSPUnityPluginController.hsp_profile_requestProfileImageUrls (memberNoArray, isThumbnail, handlerNum);
	}
	
	static public void LoadProfiles (List<long> memberNos, HSPLoadProfilesCB callback)
	{
		HSPUnityPlugin.Log ("[HSPProfile] LoadProfiles");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		long[] memberNoArray = new long[memberNos.Count];
		int i = 0;
		foreach (long item in memberNos) {
			memberNoArray [i] = item;
			i++;
	    };
		HSPUnityPluginController.hsp_profile_loadProfiles (memberNoArray, handlerNum);
	}
	
	public void LoadDetailedProfile (HSPLoadDetailedProfileCB callback)
	{
		HSPUnityPlugin.Log ("[HSPProfile] LoadDetailedProfile");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		// Sends this profile's handle with the handler number, and HSPLoadDetailedProfileCB
		// receives the result later, whereas GetDetailedProfile returns its result directly.
		HSPUnityPluginController.hsp_profile_loadDetailedProfile (mProfileNum, handlerNum);
	}
}
