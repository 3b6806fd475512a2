/*
 * Wraps one native game-play record identified by mGameLogNum and forwards each getter to an
 * hsp_gameLog_ function. The two date getters turn native timestamp strings into DateTime values.
 * LoadGameLogs starts an asynchronous load for one member over a list of game numbers, registering
 * the callback under a fresh handler number first. Finalizing a wrapper queues its number on
 * sReleaseObjectList.
 */
using System;
using System.Collections.Generic;

public class HSPGameLog
{
	public interface HSPLoadGameLogsCB
	{
		void OnGameLogsLoad(List<HSPGameLog> gameLogs, HSPResult result);
	}

	private int mGameLogNum;

	public HSPGameLog (int gameLogNum)
	{
		HSPUnityPlugin.Log("[HSPGameLog] HSPGameLog : " + gameLogNum);
		mGameLogNum = gameLogNum;
	}
	
	~HSPGameLog()
	{
		HSPUnityPlugin.Log("[HSPGameLog] ~HSPGameLog : " + mGameLogNum);

		HSPUnityPluginController.sReleaseObjectList.Add(mGameLogNum);
	}
	
	public override string ToString()
	{
		HSPUnityPlugin.Log("[HSPGameLog] ToString");

		return HSPUnityPluginController.hsp_gameLog_toString(mGameLogNum);
	}
	
	public int GetGameNo()
	{
		HSPUnityPlugin.Log("[HSPGameLog] GetGameNo");
		
		return HSPUnityPluginController.hsp_gameLog_getGameNo(mGameLogNum);
	}

	public DateTime GetFirstPlayedDate()
	{
		HSPUnityPlugin.Log("[HSPGameLog] GetFirstPlayedDate");
		
		// The string must be exactly 14 digits: four for the year, then two each for month, day,
		// hour, minute and second. Any other shape makes ParseExact throw FormatException, and
		// null throws ArgumentNullException. The null provider means the current culture, and the
		// result has DateTimeKind.Unspecified.
		String str = HSPUnityPluginController.hsp_gameLog_getFirstPlayedDate(mGameLogNum);
		DateTime ret = new DateTime();
		ret = DateTime.ParseExact(str, "yyyyMMddHHmmss", null);
		return ret;
	}

	public DateTime GetLastPlayedDate()
	{
		HSPUnityPlugin.Log("[HSPGameLog] GetLastPlayedDate");

		String str = HSPUnityPluginController.hsp_gameLog_getLastPlayedDate(mGameLogNum);
		DateTime ret = new DateTime();
		ret = DateTime.ParseExact(str, "yyyyMMddHHmmss", null);
		return ret;
	}

	public static void LoadGameLogs(List<int> gameNos, long memberNo, HSPGameLog.HSPLoadGameLogsCB callback)
	{
		HSPUnityPlugin.Log("[HSPGameLog] LoadGameLogs");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		// Copies gameNos into an int array in list order; memberNo is passed beside it unchanged.
		int[] forward = new int[gameNos.Count];
		int i = 0;
		foreach (int data in gameNos)
		{
			forward[i] = data;
			++i;
		}

		HSPUnityPluginController.hsp_gameLog_loadGameLogs(forward, memberNo, handlerNum);
	}
}
