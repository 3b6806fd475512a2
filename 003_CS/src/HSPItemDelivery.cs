/*
 * Requests item deliveries from native code asynchronously and reports completion back
 * synchronously. RequestItemDelivery registers a callback that receives a transaction id, the
 * items as HSPItemInfo values, and a receipt string. FinishItemDelivery takes a transaction id and
 * item sequence numbers and returns the native bool directly.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HSPItemDelivery
{
	public interface HSPRequestItemDeliveryCB
	{
		void OnRequestItemDelivery(HSPResult result, long transactionId, List<HSPItemDelivery.HSPItemInfo> itemInfoList, String receipt);
	}

	/// <summary>
	/// Immutable holder: the three fields are set once in the constructor and are only read
	/// afterwards.
	/// </summary>
	public class HSPItemInfo
	{
		private String mItemId;
		private long mItemSequence;
		private int mQuantity;

		public HSPItemInfo(String itemId, long itemSequence, int quantity)
		{
			mItemId = itemId;
			mItemSequence = itemSequence;
			mQuantity = quantity;
		}

		public String GetItemId()
		{
			return mItemId;
		}

		public long GetItemSequence()
		{
			return mItemSequence;
		}

		public int GetQuantity()
		{
			return mQuantity;
		}

	}
	
	public HSPItemDelivery() { }

	public static void RequestItemDelivery(HSPItemDelivery.HSPRequestItemDeliveryCB callback)
	{
		HSPUnityPlugin.Log("[HSPItemDelivery] RequestItemDelivery");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }
		HSPUnityPluginController.hsp_itemDelivery_requestItemDelivery(handlerNum);
	}

	public static bool FinishItemDelivery(long transactionId, List<long> itemSequences)
	{
		
		HSPUnityPlugin.Log("[HSPItemDelivery] FinishItemDelivery");
		
		// Copies the list into a long array in order. No handler number is drawn, because the
		// native call answers through its return value.
		long[] forward = new long[itemSequences.Count];
		
		int i = 0;
		foreach (long data in itemSequences)
		{
			forward[i] = data;
			++i;
		}
		
		return HSPUnityPluginController.hsp_itemDelivery_finishItemDelivery(transactionId, forward);
	}
	
}
