using UnityEngine;

public class HSPBip
{
	public interface HSPReportGameMetaInfoCB
	{
		void OnGameMetaInfoReport(HSPResult result);
	}

	public interface HSPReportInflowStepCB
	{
		void OnInflowStepReport(HSPResult result);
	}

	public interface HSPReportConnectedInfoCB
	{
		void OnConnectedInfoReport(HSPResult result);
	}

	public static void ReportGameMetaInfo(string type, string[] keys, string[] values, HSPReportGameMetaInfoCB callback)
	{
		Debug.Log("[HSPBip] ReportGameMetaInfo");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_bip_reportGameMetaInfo(type, keys, values, handlerNum);
	}

	public static void ReportInflowStep(int step, HSPReportInflowStepCB callback)
	{
		Debug.Log("[HSPBip] ReportInflowStep");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_bip_reportInflowStep(step, handlerNum);
	}

	public static void ReportConnectedInfo(HSPReportConnectedInfoCB callback)
	{
		Debug.Log("[HSPBip] ReportConnectedInfo");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_bip_reportConnectedInfo(handlerNum);
	}
}
