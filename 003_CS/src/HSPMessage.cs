/*
 * Wraps a message held by the native plugin behind an integer handle, and also serves as the
 * static entry point for messaging. Each instance stores only that handle. Every getter forwards
 * the handle to a matching HSPUnityPluginController function, and the finalizer queues it on
 * sReleaseObjectList. The static Add...Listener methods put listeners into controller-owned sets
 * for messages, packets and push notifications. The static request methods all take a number from
 * getHandlerNum, file a non-null callback in sHandlerMap under it, then pass that number to the
 * native call so the reply can be matched to the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HSPMessage
{
	public interface HSPReceiveMessageListener
	{
		void OnMessageReceive (HSPMessage message);
	}
	
	public interface HSPReceivePacketListener
	{
		void OnPacketReceive (int gameNo, int type, long senderMemberNo, Byte[] data);
	}
	
	public interface HSPReceivePushNotificationListener
	{
		void OnPushNotificationReceive (int id, int badge, string content);
	}
	
	/// <summary>
	/// The request methods below file these callback types in sHandlerMap, and each one receives an
	/// HSPResult alongside any data.
	/// </summary>
	public interface HSPQueryNewMessageCountCB
	{
		void OnNewMessageCountReceive (int messageCount, HSPResult result);
	}
	
	public interface HSPQueryNewNoticeCountCB
	{
		void OnNewNoticeCountReceive (int noticeCount, HSPResult result);
	}
	
	public interface HSPLoadMessagesCB
	{
		void OnMessagesLoad (List<HSPMessage> messages, HSPResult result);
	}
	
	public interface HSPSendTextMessageCB
	{
		void OnMessageSend (HSPMessage message, HSPResult result);
	}
	
	public interface HSPSendPacketCB
	{
		void OnPacketSend (HSPResult result);
	}
	
	public interface HSPSendPushNotificationCB
	{
		void OnPushNotificationSend (HSPResult result);
	}
	
	public enum HSPMessageContentType
	{
		/// <summary>
		/// GetContentType casts the native int straight to this enum, so 1 and 2 map to these
		/// members and any other int becomes an unnamed enum value with no error.
		/// </summary>
		HSP_MESSAGECONTENTTYPE_TEXT = 1, HSP_MESSAGECONTENTTYPE_IMAGE = 2
	};
	
	
	//=======================================================
	private int mMessageNum;
	//=======================================================
	
	public HSPMessage (int messageNum)
	{	
		Debug.Log ("[HSPMessage] HSPMessage : " + messageNum);
		mMessageNum = messageNum;
	}
	
	/// <summary>
	/// Runs on the garbage collector's finalizer thread at an unpredictable time; this code only
	/// queues the handle on sReleaseObjectList and does not release it itself.
	/// </summary>
	~HSPMessage ()
	{
		Debug.Log ("[HSPMessage] ~HSPMessage : " + mMessageNum);
		HSPUnityPluginController.sReleaseObjectList.Add (mMessageNum);
	}
	
	public override String ToString ()
	{
		Debug.Log ("[HSPMessage] ToString");
		return HSPUnityPluginController.hsp_message_toString (mMessageNum);
	}
	
	//=======================================================
	public long GetMessageNo ()
	{
		Debug.Log ("[HSPMessage] GetMessageNo");
		return HSPUnityPluginController.hsp_message_getMessageNo (mMessageNum);
	}
	
	public long GetSenderMemberNo ()
	{
		Debug.Log ("[HSPMessage] GetSenderMemberNo");
		return HSPUnityPluginController.hsp_message_getSenderMemberNo (mMessageNum);
	}
	
	public long GetReceiverMemberNo ()
	{
		Debug.Log ("[HSPMessage] GetReceiverMemberNo");
		return HSPUnityPluginController.hsp_message_getReceiverMemberNo (mMessageNum);
	}
	
	public HSPMessageContentType GetContentType ()
	{
		Debug.Log ("[HSPMessage] GetContentType");
		return (HSPMessageContentType)HSPUnityPluginController.hsp_message_getContentType (mMessageNum);
	}
	
	public String GetContent ()
	{
		Debug.Log ("[HSPMessage] GetContent");
		return HSPUnityPluginController.hsp_message_getContent (mMessageNum);
	}
	public DateTime GetSendedDate ()
	{
		Debug.Log ("[HSPMessage] GetSendedDate");

		// The native date is expected as a 14-digit string: four year digits, then two each for
		// month, day, hour in 24-hour form, minute and second.
		String sendedDate = HSPUnityPluginController.hsp_message_getSendedDate (mMessageNum);

		System.DateTime dateTime = new System.DateTime ();
		// ParseExact throws FormatException if the string strays from that pattern, for example an
		// extra character, and ArgumentNullException if it is null. The null provider means the
		// current culture is used, and the result has DateTimeKind.Unspecified, so no time zone is
		// implied; the new DateTime() above is simply overwritten.
		dateTime = DateTime.ParseExact (sendedDate, "yyyyMMddHHmmss", null);
		
		return dateTime;
	}
	
	public bool IsSenderAdmin ()
	{
		Debug.Log ("[HSPMessage] IsSenderAdmin");
		return HSPUnityPluginController.hsp_message_isSenderAdmin (mMessageNum);
	}
	
	public bool IsReceiverAdmin ()
	{
		Debug.Log ("[HSPMessage] IsReceiverAdmin");
		return HSPUnityPluginController.hsp_message_isReceiverAdmin (mMessageNum);
	}
	
	//=======================================================
	
	static public void AddMessageReceiveListener (HSPReceiveMessageListener listener)
	{
		Debug.Log ("[HSPMessage] AddMessageReceiveListener");
		// The listener is kept in a static set on the controller, so it stays reachable and is not
		// collected while the set holds it.
		HSPUnityPluginController.sReceiveMessageListenerSet.Add (listener);
	}
	
	static public void AddPacketReceiveListener (HSPReceivePacketListener listener)
	{
		Debug.Log ("[HSPMessage] AddPacketReceiveListener");
		HSPUnityPluginController.sReceivePacketListenerSet.Add (listener);
	}
	
	static public void AddPushNotificationReceiveListener (HSPReceivePushNotificationListener listener)
	{
		Debug.Log ("[HSPMessage] AddPushNotificationReceiveListener");
		HSPUnityPluginController.sReceivePushNotificationListenerSet.Add (listener);
	}
	
	static public void LoadMessagesFromMessageNo (long messageNo, int count, HSPLoadMessagesCB callback)
	{
		Debug.Log ("[HSPMessage] LoadMessagesFromMessageNo");
		// A handler number is taken even when callback is null, because the native call needs one
		// either way; with null nothing is filed in sHandlerMap for that number.
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			// Filing happens before the native call, so the entry is already in place if the reply
			// is looked up as soon as the call starts.
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		// messageNo and count go to the native side unchecked.
		HSPUnityPluginController.hsp_message_loadMessagesFromMessageNo (messageNo, count, handlerNum);
	}
	
	static public void QueryNewMessageCount (HSPQueryNewMessageCountCB callback)
	{
		Debug.Log ("[HSPMessage] QueryNewMessageCount");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_message_queryNewMessageCount (handlerNum);
	}
	
	static public void QueryNewNoticeCount (HSPQueryNewNoticeCountCB callback)
	{
		Debug.Log ("[HSPMessage] QueryNewNoticeCount");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_message_queryNewNoticeCount (handlerNum);
	}
	
	static public void SendTextMessage (long memberNo, String text, HSPSendTextMessageCB callback)
	{
		Debug.Log ("[HSPMessage] SendTextMessage");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_message_sendTextMessage (memberNo, text, handlerNum);
	}
	
	static public void SendPacket (long memberNo, int type, Byte[] data, HSPSendPacketCB callback)
	{
		Debug.Log ("[HSPMessage] SendPacket");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}
		
		HSPUnityPluginController.hsp_message_sendPacket (memberNo, type, data, handlerNum);
	}
	
	static public void SendPushNotification (long memberNo, String message, Dictionary<String, String> data, HSPSendPushNotificationCB callback)
	{
		Debug.Log ("[HSPMessage] SendPushNotification");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}
		
		// A null dictionary becomes an empty one, so the native side receives two zero-length
		// arrays instead of null.
		if (data == null) data = new Dictionary<String, String> ();
		string[] keys = new String[data.Count];
		string[] values = new String[data.Count];
	
		int i = 0;
		// Keys and values are copied into parallel arrays at the same index, so keys[i] always
		// pairs with values[i]; for example {"a":"1","b":"2"} gives keys ["a","b"] and values
		// ["1","2"], in the dictionary's enumeration order.
		foreach (KeyValuePair<string, string> item in data) {
			keys [i] = item.Key;
			values [i] = item.Value;
			i++;
	    };
	
		HSPUnityPluginController.hsp_message_sendPushNotification (memberNo, message, keys, values, handlerNum);
	}
}
