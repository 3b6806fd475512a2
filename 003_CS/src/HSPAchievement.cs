using UnityEngine;
using System.Collections.Generic;

public class HSPAchievement
{
	public interface HSPLoadAchievementsCB
	{
		void OnAchievementsLoad(List<HSPAchievement> achievementList, int achieveCount, int normalAchievementCount, int repeatAchievementCount, int achievementScore, HSPResult result);
	}

	public interface HSPLoadAchievedInfoCB
	{
		void OnAchievedInfoLoad(int achieveCount, int achievementScore, HSPResult result);
	}

	public interface HSPReportAchievementCB
	{
		void OnAchievementReport(HSPResult result);
	}

	private int mAchievementNum;

	public HSPAchievement(int achievementNum)
	{
		Debug.Log("[HSPAchievement] HSPAchievement : " + achievementNum);
		mAchievementNum = achievementNum;
	}

	~HSPAchievement()
	{
		Debug.Log("[HSPAchievement] ~HSPAchievement : " + mAchievementNum);

		HSPUnityPluginController.sReleaseObjectList.Add(mAchievementNum);
	}

	public override string ToString()
	{
		return HSPUnityPluginController.hsp_achievement_toString(mAchievementNum);
	}

	public string GetAchievementID()
	{
		return HSPUnityPluginController.hsp_achievement_getAchievementID(mAchievementNum);
	}

	public string GetTitle()
	{
		return HSPUnityPluginController.hsp_achievement_getTitle(mAchievementNum);
	}

	public string GetDetail()
	{
		return HSPUnityPluginController.hsp_achievement_getDetail(mAchievementNum);
	}

	public int GetScore()
	{
		return HSPUnityPluginController.hsp_achievement_getScore(mAchievementNum);
	}

	public string GetAchievedIconURL()
	{
		return HSPUnityPluginController.hsp_achievement_getAchievedIconURL(mAchievementNum);
	}

	public string GetUnachievedIconURL()
	{
		return HSPUnityPluginController.hsp_achievement_getUnachievedIconURL(mAchievementNum);
	}

	public bool IsAchieved()
	{
		return HSPUnityPluginController.hsp_achievement_isAchieved(mAchievementNum);
	}

	public static void LoadAchievements(int gameNo, long memberNo, HSPLoadAchievementsCB callback)
	{
		Debug.Log("[HSPAchievement] LoadAchievements");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_achievement_loadAchievements(gameNo, memberNo, handlerNum);
	}

	public static void LoadAchievedInfo(int gameNo, long memberNo, HSPLoadAchievedInfoCB callback)
	{
		Debug.Log("[HSPAchievement] LoadAchievedInfo");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_achievement_loadAchievedInfo(gameNo, memberNo, handlerNum);
	}

	public static void ReportAchievement(string achievementID, HSPReportAchievementCB callback)
	{
		Debug.Log("[HSPAchievement] ReportAchievement");

		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		HSPUnityPluginController.hsp_achievement_reportAchievement(achievementID, handlerNum);
	}
}
