/*
 * Wraps one game record held on the native side, identified only by the integer mGameNum. Every
 * getter and launch method forwards that number to a matching hsp_game_ function and returns its
 * answer synchronously. The two static LoadGames overloads instead start asynchronous loads. Each
 * registers the callback under a fresh handler number in sHandlerMap and then passes that number
 * to native code. Games are delivered as a list through HSPLoadGamesCB. When a wrapper is
 * finalized, its number is appended to sReleaseObjectList.
 */
using System;
using System.Collections.Generic;

public class HSPGame
{
	public interface HSPLoadGamesCB
	{
		void OnGamesLoad(List<HSPGame> games, HSPResult result);
	}

	/// <summary>
	/// The handle into native storage. No game data is cached on the managed side, so each getter
	/// makes a fresh native call.
	/// </summary>
	private int mGameNum;

	public HSPGame (int gameNum)
	{
		HSPUnityPlugin.Log("[HSPGame] HSPGame : " + gameNum);
		mGameNum = gameNum;
	}

	/// <summary>
	/// Runs on the garbage collector's finalizer thread at an unpredictable time. It only appends
	/// the number to sReleaseObjectList rather than calling native code itself.
	/// </summary>
	~HSPGame()
	{
		HSPUnityPlugin.Log("[HSPGame] ~HSPGame : " + mGameNum);

		HSPUnityPluginController.sReleaseObjectList.Add(mGameNum);
	}

	/// <summary>
	/// Returns the native text for this game, not a dump of managed fields.
	/// </summary>
	public override string ToString()
	{
		HSPUnityPlugin.Log("[HSPGame] ToString");

		return HSPUnityPluginController.hsp_game_toString(mGameNum);
	}

	public int GetGameNo()
	{
		HSPUnityPlugin.Log("[HSPGame] GetGameNo");

		return HSPUnityPluginController.hsp_game_getGameNo(mGameNum);
	}

	public String GetGameID()
	{
		HSPUnityPlugin.Log("[HSPGame] GetGameID");

		return HSPUnityPluginController.hsp_game_getGameID(mGameNum);
	}

	public String GetGameName()
	{
		HSPUnityPlugin.Log("[HSPGame] GetGameName");

		return HSPUnityPluginController.hsp_game_getGameName(mGameNum);
	}

	public String GetGameIconURL()
	{
		HSPUnityPlugin.Log("[HSPGame] GetGameIconURL");

		return HSPUnityPluginController.hsp_game_getGameIconURL(mGameNum);
	}

	public String GetStatusCode()
	{
		HSPUnityPlugin.Log("[HSPGame] GetStatusCode");

		return HSPUnityPluginController.hsp_game_getStatusCode(mGameNum);
	}

	public long GetAdminMemberNo()
	{
		HSPUnityPlugin.Log("[HSPGame] GetAdminMemberNo");

		return HSPUnityPluginController.hsp_game_getAdminMemberNo(mGameNum);
	}

	public String GetRedirectionURL()
	{
		HSPUnityPlugin.Log("[HSPGame] GetRedirectionURL");

		return HSPUnityPluginController.hsp_game_getRedirectionURL(mGameNum);
	}

	public String GetBundleID() {

		HSPUnityPlugin.Log("[HSPGame] GetBundleID");

		return HSPUnityPluginController.hsp_game_getBundleID(mGameNum);
	}

	public String GetCustomURL() {

		HSPUnityPlugin.Log("[HSPGame] GetCustomURL");

		return HSPUnityPluginController.hsp_game_getCustomURL(mGameNum);
	}

	public bool IsSupported()
	{
		HSPUnityPlugin.Log("[HSPGame] IsSupported");

		return HSPUnityPluginController.hsp_game_isSupported(mGameNum);
	}

	public bool IsInstalled()
	{
		HSPUnityPlugin.Log("[HSPGame] IsInstalled");

		return HSPUnityPluginController.hsp_game_isInstalled(mGameNum);
	}

	public bool LaunchApp(String requesterURI)
	{
		HSPUnityPlugin.Log("[HSPGame] LaunchApp");

		return HSPUnityPluginController.hsp_game_launchApp(mGameNum, requesterURI);
	}

	public bool LaunchStore(String requesterURI)
	{
		HSPUnityPlugin.Log("[HSPGame] LaunchStore");
		
		return HSPUnityPluginController.hsp_game_launchStore(mGameNum, requesterURI);
	}

	public bool LaunchAppOrStore(String requesterURI)
	{
		HSPUnityPlugin.Log("[HSPGame] LaunchAppOrStore");

		return HSPUnityPluginController.hsp_game_launchAppOrStore(mGameNum, requesterURI);
	}

	/// <summary>
	/// index and count are forwarded unchanged, with no range check here.
	/// </summary>
	public static void LoadGames(int index, int count, HSPGame.HSPLoadGamesCB callback)
	{
		HSPUnityPlugin.Log("[HSPGame] LoadGames");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
        HSPUnityPluginController.hsp_game_loadGames(index, count, handlerNum);
	}

	public static void LoadGames(List<int> gameNos, HSPGame.HSPLoadGamesCB callback)
	{
		HSPUnityPlugin.Log("[HSPGame] LoadGames");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}

		// Copies the list into an int array for the native call. For gameNos [3, 7], the loop
		// writes forward[0]=3 and forward[1]=7 and ends with i equal to Count, 2. An empty list
		// gives an empty array, and a null list throws at gameNos.Count.
		int[] forward = new int[gameNos.Count];
		int i = 0;
		foreach (int data in gameNos)
		{
			forward[i] = data;
			++i;
		}

		HSPUnityPluginController.hsp_game_loadGames2(forward, handlerNum);
	}
}
