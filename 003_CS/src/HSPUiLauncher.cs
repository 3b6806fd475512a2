/*
 * Drives native UI views through a lazily created shared instance. Launch opens the view an
 * HSPUiUri refers to, GetCurrentView wraps the native current-view number, and listeners are added
 * to a set held by HSPUnityPluginController.
 */
using UnityEngine;

public class HSPUiLauncher
{
	private const string LOG_TAG = "[HSPUiLauncher] ";

	#region Listener

	public interface HSPUiEventListener
	{
		void OnShow();
		void OnClose();
	}

	#endregion

	#region Singleton
	private static HSPUiLauncher sInstance = null;

	public static HSPUiLauncher GetInstance() {
		
		if(sInstance == null) {
			sInstance = new HSPUiLauncher();
		}
		return sInstance;
	}
	#endregion

	#region Constructor
	public HSPUiLauncher ()
	{
	}
	#endregion

	#region PublicMethod
	public bool Launch(HSPUiUri uiUri)
	{
		HSPUnityPlugin.Log (LOG_TAG + "Launch : " + uiUri);
		// A null uri returns false without any native call.
		if (uiUri == null) {
			return false;
		}
		return HSPUnityPluginController.hsp_uiLauncher_launch (uiUri.mUiUriNum);
	}

	public HSPUiUri GetCurrentView()
	{
		HSPUnityPlugin.Log (LOG_TAG + "GetCurrentView");
		// Unlike HSPUiFactory.GetUiUri, there is no -1 check here, so a non-null HSPUiUri comes
		// back whatever number the native side returns.
		HSPUiUri uiUri = new HSPUiUri (HSPUnityPluginController.hsp_uiLauncher_getCurrentView ());
		return uiUri;
	}

	public void CloseAllView()
	{
		HSPUnityPlugin.Log (LOG_TAG + "CloseAllView");
		HSPUnityPluginController.hsp_uiLauncher_closeAllView ();
	}

	public bool IsShow()
	{
		HSPUnityPlugin.Log (LOG_TAG + "IsShow");
		return HSPUnityPluginController.hsp_uiLauncher_isShow ();
	}

	public void addUiEventListener(HSPUiEventListener listener)
	{
		HSPUnityPlugin.Log (LOG_TAG + "addUiEventListener");		
		HSPUnityPluginController.sUiEventListnerSet.Add (listener);
	}
	#endregion	
};
