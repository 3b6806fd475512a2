/*
 * Asks the native side for a UI reference number for an action string and wraps it in an HSPUiUri,
 * returning null when the answer is -1.
 */
using UnityEngine;

public class HSPUiFactory
{
	private const string LOG_TAG = "[HSPUiFactory] ";

	#region Constructor
	public HSPUiFactory ()
	{
	}
	#endregion

	#region PublicMethod

	public static HSPUiUri GetUiUri(string action)
	{
		HSPUnityPlugin.Log (LOG_TAG + "GetUiUri : " + action);
		int uiUriReference = HSPUnityPluginController.hsp_uiFactory_getUiUri(action);
		if(uiUriReference == -1)
		{
			return null;
		}
		HSPUiUri uiUri = new HSPUiUri (uiUriReference);
		return uiUri; 
	}

	#endregion
}
