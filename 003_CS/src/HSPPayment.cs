/*
 * Static entry points for purchases. Both Purchase overloads file the callback under a handler
 * number and return the native call's bool at once, while the outcome arrives later through
 * HSPPurchaseCB. ClosePaymentService takes no callback.
 */
using System;
using UnityEngine;

public class HSPPayment
{
	public interface HSPPurchaseCB
	{
		void OnPurchase (HSPResult result);
	}
	
	//=======================================================
	
	public HSPPayment ()
	{
	}
	
	//=======================================================
	
	static public bool Purchase (String productId, HSPPurchaseCB callback)
	{
		HSPUnityPlugin.Log ("[HSPPayment] Purchase");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		// The returned bool is the native call's immediate answer; the callback entry was filed
		// before the call, whatever this returns.
		return HSPUnityPluginController.hsp_payment_purchase (productId, handlerNum);
	}
	
	static public bool Purchase (String productId, long receiverMemberNo, HSPPurchaseCB callback)
	{
		HSPUnityPlugin.Log ("[HSPPayment] Purchase");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		return HSPUnityPluginController.hsp_payment_purchase2 (productId, receiverMemberNo, handlerNum);
	}
	
	static public bool ClosePaymentService ()
	{
		HSPUnityPlugin.Log ("[HSPPayment] ClosePaymentService");
		return HSPUnityPluginController.hsp_payment_closePaymentService ();
	}
}
