/*
 * Exposes promotion calls as static methods that forward to the native plugin through
 * HSPUnityPluginController. CheckPromotion stores its callback in the controller's shared handler
 * map under a fresh handler number, and only that number is sent to the native side, so the later
 * reply is matched back by number. GetPromotionInfo turns a native object number into an
 * HSPPromotionInfo. Each getter on that wrapper passes the number back to the controller, and its
 * finalizer queues the number on the shared release list.
 */
using UnityEngine;

public class HSPCGP
{
	/// <summary>
	/// Delivered to OnCheckPromotion on the callback given to CheckPromotion; the explicit values
	/// fix each member's number, independent of declaration order.
	/// </summary>
	public enum HSPPromotionState
	{
		HSP_CGP_NONE				= 0,
		HSP_CGP_PROMOTION_EXISTS	= 1,
		HSP_SCGP_REWARD_REQUIRED	= 2,
	}
	
	public interface HSPCheckPromotionCB
	{
		void OnCheckPromotion(HSPPromotionState promotionState, HSPResult result);
	}

	public class HSPPromotionInfo
	{
		/// <summary>
		/// Native object number for this wrapper and its only state; every getter passes it
		/// unchanged to the controller.
		/// </summary>
		private int mPromotionInfoNum;
		
		public HSPPromotionInfo(int promotionInfoNum)
		{
			Debug.Log("[HSPPromotionInfo] HSPPromotionInfo : " + promotionInfoNum);
			mPromotionInfoNum = promotionInfoNum;
		}
		
		/// <summary>
		/// Adds the number to the controller's shared release list instead of freeing anything
		/// here, so release happens only after the garbage collector finalizes the wrapper.
		/// </summary>
		~HSPPromotionInfo()
		{
			Debug.Log("[HSPPromotionInfo] ~HSPPromotionInfo : " + mPromotionInfoNum);
			
			HSPUnityPluginController.sReleaseObjectList.Add(mPromotionInfoNum);
		}

		/// <summary>
		/// Returns the native side's text for this object rather than the default type name.
		/// </summary>
		public override string ToString()
		{
			Debug.Log("[HSPPromotionInfo] ToString");
			return HSPUnityPluginController.hsp_promotionInfo_toString(mPromotionInfoNum);
		}
		
		public string GetEventUrl()
		{
			Debug.Log("[HSPPromotionInfo] GetEventUrl");
			return HSPUnityPluginController.hsp_promotionInfo_getEventUrl(mPromotionInfoNum);
		}
		
		public string GetRewardCode()
		{
			Debug.Log("[HSPPromotionInfo] GetRewardCode");
			return HSPUnityPluginController.hsp_promotionInfo_getRewardCode(mPromotionInfoNum);
		}
		
		public int GetRewardValue()
		{
			Debug.Log("[HSPPromotionInfo] GetRewardValue");
			return HSPUnityPluginController.hsp_promotionInfo_getRewardValue(mPromotionInfoNum);
		}
		
		public int GetPromotionId()
		{
			Debug.Log("[HSPPromotionInfo] GetPromotionId");
			return HSPUnityPluginController.hsp_promotionInfo_getPromotionId(mPromotionInfoNum);
		}
		
		public string GetBubbleText()
		{
			Debug.Log("[HSPPromotionInfo] GetBubbleText");
			return HSPUnityPluginController.hsp_promotionInfo_getBubbleText(mPromotionInfoNum);
		}
		
		public string GetButtonUrl()
		{
			Debug.Log("[HSPPromotionInfo] GetButtonUrl");
			return HSPUnityPluginController.hsp_promotionInfo_getButtonUrl(mPromotionInfoNum);
		}
		
		public string GetPromotionBannerPortUrl()
		{
			Debug.Log("[HSPPromotionInfo] GetPromotionBannerPortUrl");
			return HSPUnityPluginController.hsp_promotionInfo_getPromotionBannerPortUrl(mPromotionInfoNum);
		}
		
		public string GetPromotionBannerLandUrl()
		{
			Debug.Log("[HSPPromotionInfo] GetPromotionBannerLandUrl");
			return HSPUnityPluginController.hsp_promotionInfo_getPromotionBannerLandUrl(mPromotionInfoNum);
		}
		
		public int GetTypeCode()
		{
			Debug.Log("[HSPPromotionInfo] GetTypeCode");
			return HSPUnityPluginController.hsp_promotionInfo_getTypeCode(mPromotionInfoNum);
		}
	}

	/// <summary>
	/// The handler number is taken first so the callback is stored under the same number the native
	/// call receives. With a null callback the number is still sent but nothing is registered for
	/// the reply. The returned bool is the native call's immediate result, separate from the later
	/// callback.
	/// </summary>
	public static bool CheckPromotion(HSPCheckPromotionCB callback)
	{
		Debug.Log("[HSPCGP] CheckPromotion");
		
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		
		return HSPUnityPluginController.hsp_cgp_checkPromotion(handlerNum);
	}

	public static HSPPromotionInfo GetPromotionInfo()
	{
		Debug.Log("[HSPCGP] GetPromotionInfo");
		
		int promotionInfoNum = HSPUnityPluginController.hsp_cgp_getPromotionInfo();

		// A negative number means no promotion object, and the caller gets null instead of a
		// wrapper.
		if(promotionInfoNum < 0)
			return null;

		// Each call makes a new wrapper, so two calls that return the same number give two
		// wrappers whose finalizers both queue that number.
		HSPPromotionInfo promotionInfo = new HSPPromotionInfo(promotionInfoNum);
		return promotionInfo;
	}

	/// <summary>
	/// Forwards directly and returns the native result; unlike CheckPromotion, no handler number or
	/// callback is involved.
	/// </summary>
	public static bool LaunchPromotion()
	{
		Debug.Log("[HSPCGP] LaunchPromotion");

		return HSPUnityPluginController.hsp_cgp_launchPromotion();
	}

	public static bool CompletePromotion()
	{
		Debug.Log("[HSPCGP] CompletePromotion");
		
		return HSPUnityPluginController.hsp_cgp_completePromotion();
	}
}
