using UnityEngine;
using System;

public class HSPCore
{
	public enum HSPState
	{
		HSP_STATE_INIT =0,
		HSP_STATE_ONLINE = 1,
		HSP_STATE_OFFLINE = 2,
		HSP_STATE_UNAVAILABLE = 3,
		UNINITIALIZED = HSP_STATE_INIT,
		LOGIN_RECEIVE = HSP_STATE_ONLINE,
		LOGIN_PHASE2 = HSP_STATE_OFFLINE,
	};

	public interface HSPAfterLoginListener
	{
		void OnAfterLogin();
	}
	
	public interface HSPAfterLogoutListener
	{
		void OnAfterLogout();
	}
	
	public interface HSPAfterResetAccountListener
	{
		void OnAfterResetAccount();
	}
	
	public interface HSPBeforeLoginListener
	{
		void OnBeforeLogin();
	}
	
	public interface HSPBeforeLogoutListener
	{
		void OnBeforeLogout();
	}
	
	public interface HSPBeforeResetAccountListener
	{
		void OnBeforeResetAccount();
	}

	public interface HSPLoginCB
	{
		void OnLogin(HSPResult result, bool isPlayable);
	}
	
	public interface HSPLogoutCB
	{
		void OnLogout(HSPResult result);
	}
	
	public interface HSPSuspendCB
	{
		void OnSuspend(HSPResult result);
	}
	
	public interface HSPResetAccountCB
	{
		void OnAccountReset(HSPResult result);
	}
	
	public interface HSPRequestMappingToAccountCB
	{
		void OnIdpIDMap(HSPResult result);
	}
		
	public interface HSPRequestServerUTCCB
	{
		void OnServerUTCReceive(DateTime serverTime, HSPResult result);
	}

	private static HSPCore sInstance;
	public HSPCore()
	{}

	private static HSPServiceProperties sServiceProperties = new HSPServiceProperties();

	/// <summary>
	/// Creates the instance.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Boolean"/>
	/// </returns>
	/// <param name='gameNo'>
	/// Game no.
	/// </param>
	/// <param name='gameID'>
	/// Game ID.
	/// </param>
	/// <param name='gameVersion'>
	/// Game version.
	/// </param>
	public static bool CreateInstance (int gameNo, string gameID, string gameVersion)
	{
		HSPUnityPlugin.Log("[HSPCore] CreateInstance");

		bool result = HSPUnityPluginController.hsp_core_createInstance(gameNo, gameID, gameVersion, HSPUnityPlugin.instance.controller.name);
		if(result) {
			sInstance = new HSPCore();
		}

		return result;
	}
	
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <returns>
	/// A <see cref="HSPCore"/>
	/// </returns>
	public static HSPCore GetInstance ()
	{
		return sInstance;
	}
	
	/// <summary>
	/// Gets the service properties.
	/// </summary>
	/// <returns>
	/// The service properties.
	/// </returns>
	public HSPServiceProperties GetServiceProperties()
	{
		HSPUnityPlugin.Log("[HSPCore] GetServiceProperties");
		
		int serviceInfoNum = HSPUnityPluginController.hsp_core_getServiceProperties();

		if(serviceInfoNum >= 0)
			return sServiceProperties;
		else
			return null;
	}

	/// <summary>
	/// Gets the game no.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Int32"/>
	/// </returns>
	public int GetGameNo()
	{
		HSPUnityPlugin.Log("[HSPCore] GetGameNo");
		return HSPUnityPluginController.hsp_core_getGameNo();
	}

	/// <summary>
	/// Gets the game ID.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/>
	/// </returns>
	public string GetGameID()
	{
		HSPUnityPlugin.Log("[HSPCore] GetGameID");
		return HSPUnityPluginController.hsp_core_getGameID();
	}

	/// <summary>
	/// Gets the game version.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/>
	/// </returns>
	public string GetGameVersion()
	{
		HSPUnityPlugin.Log("[HSPCore] GetGameVersion");
		return HSPUnityPluginController.hsp_core_getGameVersion();
	}


	/// <summary>
	/// Adds the after login listener.
	/// </summary>
	/// <param name='listener'>
	/// Listener.
	/// </param>
	public void AddAfterLoginListener(HSPAfterLoginListener listener)
	{
		HSPUnityPlugin.Log("[HSPCore] AddAfterLoginListener");
		HSPUnityPluginController.sReceiveAfterLoginListenerSet.Add(listener);
	}

	/// <summary>
	/// Adds the after logout listener.
	/// </summary>
	/// <param name='listener'>
	/// Listener.
	/// </param>
	public void AddAfterLogoutListener(HSPAfterLogoutListener listener)
	{
		HSPUnityPlugin.Log("[HSPCore] AddAfterLogoutListener");
		HSPUnityPluginController.sReceiveAfterLogoutListenerSet.Add(listener);
	}

	/// <summary>
	/// Adds the after reset account listener.
	/// </summary>
	/// <param name='listener'>
	/// Listener.
	/// </param>
	public void AddAfterResetAccountListener(HSPAfterResetAccountListener listener)
	{
		HSPUnityPlugin.Log("[HSPCore] AddAfterResetAccountListener");
		HSPUnityPluginController.sReceiveAfterResetAccountListenerSet.Add(listener);
	}

	/// <summary>
	/// Adds the before login listener.
	/// </summary>
	/// <param name='listener'>
	/// Listener.
	/// </param>
	public void AddBeforeLoginListener(HSPBeforeLoginListener listener)
	{
		HSPUnityPlugin.Log("[HSPCore] AddBeforeLoginListener");
		HSPUnityPluginController.sReceiveBeforeLoginListenerSet.Add(listener);
	}

	/// <summary>
	/// Adds the before logout listener.
	/// </summary>
	/// <param name='listener'>
	/// Listener.
	/// </param>
	public void AddBeforeLogoutListener(HSPBeforeLogoutListener listener)
	{
		HSPUnityPlugin.Log("[HSPCore] AddBeforeLogoutListener");
		HSPUnityPluginController.sReceiveBeforeLogoutListenerSet.Add(listener);
	}

	/// <summary>
	/// Adds the before reset account listener.
	/// </summary>
	/// <param name='listener'>
	/// Listener.
	/// </param>
	public void AddBeforeResetAccountListener(HSPBeforeResetAccountListener listener)
	{
		HSPUnityPlugin.Log("[HSPCore] AddBeforeResetAccountListener");
		HSPUnityPluginController.sReceiveBeforeResetAccountListenerSet.Add(listener);
	}

	/// <summary>
	/// Login the specified manualLogin and callback.
	/// </summary>
	/// <param name='manualLogin'>
	/// If set to <c>true</c> manual login.
	/// </param>
	/// <param name='callback'>
	/// Callback.
	/// </param>
	public void Login(bool manualLogin, HSPLoginCB callback)
	{
		HSPUnityPlugin.Log("[HSPCore] Login");
		
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		
		HSPUnityPluginController.hsp_core_login(manualLogin, handlerNum);
	}
	
	/// <summary>
	/// Logout the specified callback.
	/// </summary>
	/// <param name='callback'>
	/// Callback.
	/// </param>
	public void Logout(HSPLogoutCB callback)
	{
		HSPUnityPlugin.Log("[HSPCore] Logout");
		
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		
		HSPUnityPluginController.hsp_core_logout(handlerNum);
	}
	
	/// <summary>
	/// Suspend the specified callback.
	/// </summary>
	/// <param name='callback'>
	/// Callback.
	/// </param>
	public void Suspend(HSPSuspendCB callback)
	{
		HSPUnityPlugin.Log("[HSPCore] Suspend");
		
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		
		HSPUnityPluginController.hsp_core_suspend(handlerNum);
	}
	
	/// <summary>
	/// Resets the account.
	/// </summary>
	/// <param name='callback'>
	/// Callback.
	/// </param>
	public void ResetAccount(HSPResetAccountCB callback)
	{
		HSPUnityPlugin.Log("[HSPCore] ResetAccount");
		
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		
		HSPUnityPluginController.hsp_core_resetAccount(handlerNum);
	}

	/// <summary>
	/// Requests the mapping to account.
	/// </summary>
	/// <param name='callback'>
	/// Callback.
	/// </param>
	public void RequestMappingToAccount(HSPRequestMappingToAccountCB callback)
	{
		HSPUnityPlugin.Log("[HSPCore] RequestMappingToAccount");
		
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		
		HSPUnityPluginController.hsp_core_requestMappingToAccount(handlerNum);
	}

	/// <summary>
	/// Requests the server UTC.
	/// </summary>
	/// <param name='callback'>
	/// Callback.
	/// </param>
	public void RequestServerUTC(HSPRequestServerUTCCB callback)
	{
		HSPUnityPlugin.Log("[HSPCore] RequestServerUTC");
		
		int handlerNum = HSPUnityPluginController.getHandlerNum();
		if(callback != null) {
			HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		
		HSPUnityPluginController.hsp_core_requestServerUTC(handlerNum);
	}

	/// <summary>
	/// Gets the ticket.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/>
	/// </returns>
	public string GetTicket()
	{
		HSPUnityPlugin.Log("[HSPCore] GetTicket");
		return HSPUnityPluginController.hsp_core_getTicket();
	}
	
	/// <summary>
	/// Gets the state.
	/// </summary>
	/// <returns>
	/// The state.
	/// </returns>
	public HSPState GetState()
	{
		HSPUnityPlugin.Log("[HSPCore] GetState");
		return (HSPState)HSPUnityPluginController.hsp_core_getState();
	}
	
	/// <summary>
	/// Gets the member no.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Int64"/>
	/// </returns>
	public long GetMemberNo()
	{
		HSPUnityPlugin.Log("[HSPCore] GetMemberNo");
		return HSPUnityPluginController.hsp_core_getMemberNo();
	}
}
