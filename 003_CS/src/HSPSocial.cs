/*
 * Exposes static social-graph requests: follow, block, member queries and recommendation messages.
 * Each method stores its callback, when one is given, in a shared handler map under a fresh
 * integer key, passes its arguments and that key to a native call, and returns at once. The reply
 * arrives later through that callback, whose interface fixes the reply's shape: a list of member
 * numbers, a count, a phone-number map or just a result. Methods that take a member list copy it
 * into an Int64 array first, and paged queries forward index and count untouched.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HSPSocial
{
	private const string LOG_TAG = "[HSPSocial] ";

	#region Listener

	/// <summary>
	/// This callback gets a member-number list with the result, whereas HSPUnfollowMembersCB and
	/// HSPUnblockMembersCB get only the result.
	/// </summary>
	public interface HSPFollowMembersCB
	{
		void OnMembersFollow(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPBlockMembersCB
	{
		void OnMembersBlock(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPUnfollowMembersCB
	{
		void OnMembersUnfollow(HSPResult result);
	}

	public interface HSPUnblockMembersCB
	{
		void OnMembersUnblock(HSPResult result);
	}

	/// <summary>
	/// This has the same method signature as HSPQueryBlockingMemberCountCB, but the two are
	/// separate types, so each count query accepts only its own interface.
	/// </summary>
	public interface HSPQueryFollowingMemberCountCB
	{
		void OnMemberCountReceive(int count, HSPResult result);
	}

	public interface HSPQueryBlockingMemberCountCB
	{
		void OnMemberCountReceive(int count, HSPResult result);
	}

	public interface HSPQueryFollowingMembersCB
	{
		void OnMembersReceive(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPQueryBlockingMembersCB
	{
		void OnMembersReceive(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPQueryFollowersCB
	{
		void OnMembersReceive(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPQueryMembersRecommendedCB
	{
		void OnMembersReceive(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPQueryMembersWithNicknameCB
	{
		void OnMembersReceive(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPQueryMembersPlayedGameCB
	{
		void OnMembersReceive(List<Int64> memberNos,HSPResult result);
	}

	public interface HSPQueryFollowingMembersPlayedGameCB
	{
		void OnMembersReceive(List<Int64> memberNos,HSPResult result);
	}

	/// <summary>
	/// This callback receives a map from string keys to member numbers instead of a plain list.
	/// </summary>
	public interface HSPQueryMembersWithPhoneNoCB
	{
		void OnMembersReceive(Dictionary<string,Int64> memberNoMap,HSPResult result);
	}

	/// <summary>
	/// This callback receives member numbers and IDP ids as two separate lists together with the
	/// result.
	/// </summary>
	public interface HSPQueryFollowingMemberIDsCB
	{
		void OnMemberIDsReceive(List<Int64> memberNos,List<string> idpIds,HSPResult result);
	}

	public interface HSPSendRecommendingSMSCB
	{
		void OnSMSSend(HSPResult result);
	}

	public interface HSPSendRecommendingEmailCB
	{
		void OnEmailSend(HSPResult result);
	}

	#endregion
	

	#region Constructor
	/// <summary>
	/// Every request method is static, so no instance is needed to call them.
	/// </summary>
	public HSPSocial ()
	{
	}
	#endregion

	#region PublicMethod

	/// <summary>
	/// The callback goes into the map before the native call is made. When callback is null the
	/// request is still sent under its key.
	/// </summary>
	public static void FollowMembers(List<Int64> memberNos, HSPFollowMembersCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "FollowMembers");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		// The list is copied into a fixed array in enumeration order: for example {7, 3, 7}
		// becomes [7, 3, 7], so duplicates are kept, and an empty list sends a zero-length array.
		// A null list throws at Count, after any callback has already been added to the map.
		Int64[] memberNoArr = new Int64[memberNos.Count];
		int index = 0;
		foreach(Int64 memberNo in memberNos)
		{
			memberNoArr[index] = memberNo;
			index++;
		}
		HSPUnityPluginController.hsp_social_followMembers (memberNoArr, key);

	}

	public static void BlockMembers(List<Int64> memberNos, HSPBlockMembersCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "BlockMembers");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		// This is the same ordered list-to-array copy as in FollowMembers; only the native entry
		// point differs.
		Int64[] memberNoArr = new Int64[memberNos.Count];
		int index = 0;
		foreach(Int64 memberNo in memberNos)
		{
			memberNoArr[index] = memberNo;
			index++;
		}
		HSPUnityPluginController.hsp_social_blockMembers (memberNoArr, key);

	}

	/// <summary>
	/// Unlike FollowMembers and BlockMembers, this method's callback receives only the result, with
	/// no member list.
	/// </summary>
	public static void UnfollowMembers(List<Int64> memberNos, HSPUnfollowMembersCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "UnfollowMembers");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		// This is the same ordered copy as in FollowMembers; a null memberNos throws here.
		Int64[] memberNoArr = new Int64[memberNos.Count];
		int index = 0;
		foreach(Int64 memberNo in memberNos)
		{
			memberNoArr[index] = memberNo;
			index++;
		}
		HSPUnityPluginController.hsp_social_unfollowMembers (memberNoArr, key);

	}

	public static void UnblockMembers(List<Int64> memberNos, HSPUnblockMembersCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "UnblockMembers");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		Int64[] memberNoArr = new Int64[memberNos.Count];
		int index = 0;
		foreach(Int64 memberNo in memberNos)
		{
			memberNoArr[index] = memberNo;
			index++;
		}
		HSPUnityPluginController.hsp_social_unblockMembers (memberNoArr, key);

	}

	/// <summary>
	/// This takes no arguments besides the callback; the count arrives as an int in
	/// OnMemberCountReceive.
	/// </summary>
	public static void QueryFollowingMemberCount(HSPQueryFollowingMemberCountCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryFollowingMemberCount");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryFollowingMemberCount (key);

	}

	public static void QueryBlockingMemberCount(HSPQueryBlockingMemberCountCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryBlockingMemberCount");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryBlockingMemberCount (key);
	}

	/// <summary>
	/// index and count are forwarded unchanged with no range check here, so negative or zero values
	/// reach the native call exactly as given.
	/// </summary>
	public static void QueryFollowingMembers(int index, int count, HSPQueryFollowingMembersCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryFollowingMembers");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryFollowingMembers (index, count, key);
	}

	public static void QueryBlockingMembers(int index, int count, HSPQueryBlockingMembersCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryBlockingMembers");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryBlockingMembers (index, count, key);
	}

	public static void QueryFollowers(int index, int count, HSPQueryFollowersCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryFollowers");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryFollowers (index, count, key);
	}

	/// <summary>
	/// gameNo is passed first, followed by index, count and key, in the same order as this method's
	/// parameters.
	/// </summary>
	public static void QueryMembersRecommended(int gameNo, int index, int count, HSPQueryMembersRecommendedCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryMembersRecommended");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryMembersRecommended (gameNo, index, count, key);
	}

	/// <summary>
	/// nickname is forwarded as given, with no null or empty check in this method.
	/// </summary>
	public static void QueryMembersWithNickname(string nickname, int index, int count, HSPQueryMembersWithNicknameCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryMembersWithNickname");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryMembersWithNickname (nickname, index, count, key);
	}

	public static void QueryMembersPlayedGame(int gameNo, int index, int count, HSPQueryMembersPlayedGameCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryMembersPlayedGame");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryMembersPlayedGame (gameNo, index, count, key);
	}

	public static void QueryFollowingMembersPlayedGame(int gameNo, int index, int count, HSPQueryFollowingMembersPlayedGameCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryFollowingMembersPlayedGame");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryFollowingMembersPlayedGame (gameNo, index, count, key);
	}

	/// <summary>
	/// The IDP code is cast to its int value, so the native call receives only the number.
	/// </summary>
	public static void QueryFollowingMemberIDs(HSPDetailedProfile.HSPIDPCode idpCode, int index, int count, HSPQueryFollowingMemberIDsCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "QueryFollowingMemberIDs");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_queryFollowingMemberIDs ((int)idpCode, index, count, key);
	}

	/// <summary>
	/// All three strings go to the native call without any check here, and the callback receives
	/// only the result.
	/// </summary>
	public static void SendRecommendingSMS(string senderPhoneNo, string receiverPhoneNo, string receiverName, HSPSendRecommendingSMSCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "SendRecommendingSMS");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_sendRecommendingSMS (senderPhoneNo, receiverPhoneNo, receiverName, key);
	}

	/// <summary>
	/// Both addresses are forwarded without any check here, and the callback receives only the
	/// result.
	/// </summary>
	public static void SendRecommendingEmail(string senderEmail, string receiverEmail, HSPSendRecommendingEmailCB callback)
	{
		HSPUnityPlugin.Log (LOG_TAG + "SendRecommendingEmail");
		int key = HSPUnityPluginController.getHandlerNum ();
		if(callback != null)
		{				
			HSPUnityPluginController.sHandlerMap.Add (key, callback);
		}
		HSPUnityPluginController.hsp_social_sendRecommendingEmail (senderEmail, receiverEmail, key);
	}

	#endregion
}
