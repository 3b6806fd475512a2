using UnityEngine;

public class HSPUtil
{
	public interface HSPCheckCheatingCB
	{
		void OnCheatingCheck(bool isCheatingFound, HSPResult result);
	}

	public interface HSPCheckCrackedDeviceCB
	{
		void OnCrackedDeviceCheck(bool isCrackedDevice, HSPResult result);
	}

	public static string GetHSPVersion()
	{
		Debug.Log("[HSPUtil] GetHSPVersion");
		return HSPUnityPluginController.hsp_util_getHSPVersion();
	}

	public static string GetUniqueDeviceID()
	{
		Debug.Log("[HSPUtil] GetUniqueDeviceID");
		return HSPUnityPluginController.hsp_util_getUniqueDeviceID();
	}

	public static void CheckCheating(HSPCheckCheatingCB callback)
	{
		Debug.Log("[HSPUtil] CheckCheating");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_util_checkCheating(handlerNum);
	}

	public static void CheckCrackedDevice(HSPCheckCrackedDeviceCB callback)
	{
		Debug.Log("[HSPUtil] CheckCrackedDevice");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_util_checkCrackedDevice(handlerNum);
	}
}
