/*
 * Sends relation requests between members, identified by long member numbers, to native code and
 * lets callers subscribe to relation events. Each request method logs through Unity's Debug.Log,
 * draws a handler number, and stores a non-null callback under it in sHandlerMap. It then passes
 * memberNo, or paging values, plus that number to an hsp_gameMate_ function. The four Add methods
 * at the end instead place a listener into one of four static collections on
 * HSPUnityPluginController, one per event type, so those listeners outlast any single request.
 * Every method returns void, so results can only be delivered through the callback and listener
 * interfaces.
 */
using UnityEngine;
using System.Collections.Generic;

public class HSPGameMate
{
	/// <summary>
	/// Values are set explicitly to 0 through 3, so a relation code maps to these members by
	/// number. Reordering the members leaves their values intact, but renumbering them changes the
	/// mapping.
	/// </summary>
	public enum HSPGameMateRelationType
	{
		HSP_GAMEMATETYPE_NONE = 0,
		HSP_GAMEMATETYPE_SENT_PROPOSAL = 1,
		HSP_GAMEMATETYPE_RECEIVED_PROPOSAL = 2,
		HSP_GAMEMATETYPE_GAMEMATE = 3,
	};

	public interface HSPProposeGameMateCB
	{
		void OnGameMatePropose(HSPResult result);
	};

	public interface HSPAcceptGameMateCB
	{
		void OnGameMateAccept(HSPResult result);
	};

	public interface HSPRejectGameMateCB
	{
		void OnGameMateReject(HSPResult result);
	};
	
	public interface HSPRemoveGameMateCB
	{
		void OnGameMateRemove(HSPResult result);
	};
	
	public interface HSPQuerySentGameMateProposalsCB
	{
		void OnSentGameMateProposalsReceive(List<long> memberNos, HSPResult result);
	}

	public interface HSPQueryReceivedGameMateProposalsCB
	{
		void OnReceivedGameMateProposalsReceive(List<long> memberNos, HSPResult result);
	}
	
	public interface HSPQueryGameMateCountCB
	{
		void OnGameMateCountReceive(int gameMateCount, HSPResult result);
	}
	
	public interface HSPQueryGameMateListCB
	{
		void OnGameMateListReceive(List<long> memberNos, HSPResult result);
	}
	
	public interface HSPQueryRelationCB
	{
		void OnRelationReceive(HSPGameMate.HSPGameMateRelationType relation, HSPResult result);
	}

	/// <summary>
	/// Unlike the one-shot callbacks above, these four listener interfaces take only a member
	/// number and no HSPResult. They are the types stored by the Add methods below.
	/// </summary>
	public interface HSPGameMateRequestProposalListener
	{
		void OnGameMatePropasalReceive(long memberNo);
	}
	
	public interface HSPGameMateRequestAcceptionListener
	{
		void OnGameMatePropasalAccept(long memberNo);
	}

	public interface HSPGameMateRequestRejectionListener
	{
		void OnGameMatePropasalReject(long memberNo);
	}

	public interface HSPGameMateRemovalListener
	{
		void OnGameMatePropasalRemove(long memberNo);
	}

	public HSPGameMate() { }

	public static void Propose(long memberNo, HSPGameMate.HSPProposeGameMateCB callback)
	{
		// Logs through Unity's Debug.Log directly, where the other wrappers use
		// HSPUnityPlugin.Log.
		Debug.Log("[HSPGameMate] Propose");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
        HSPUnityPluginController.hsp_gameMate_propose(memberNo, handlerNum);
	}
	
	public static void Accept(long memberNo, HSPGameMate.HSPAcceptGameMateCB callback)
	{
		Debug.Log("[HSPGameMate] Accept");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
        HSPUnityPluginController.hsp_gameMate_accept(memberNo, handlerNum);
	}
	
	public static void Reject(long memberNo, HSPGameMate.HSPRejectGameMateCB callback)
	{
		Debug.Log("[HSPGameMate] Reject");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
        HSPUnityPluginController.hsp_gameMate_reject(memberNo, handlerNum);
	}
	
	public static void Remove(long memberNo, HSPGameMate.HSPRemoveGameMateCB callback)
	{
		Debug.Log("[HSPGameMate] Remove");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
        HSPUnityPluginController.hsp_gameMate_remove(memberNo, handlerNum);
	}
	
	public static void QueryReceivedProposals(HSPGameMate.HSPQueryReceivedGameMateProposalsCB callback)
	{
		Debug.Log("[HSPGameMate] QueryReceivedProposals");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		HSPUnityPluginController.hsp_gameMate_queryReceivedProposals(handlerNum);
	}
	
	public static void QueryGameMateCount(HSPGameMate.HSPQueryGameMateCountCB callback)
	{
		Debug.Log("[HSPGameMate] QueryGameMateCount");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		HSPUnityPluginController.hsp_gameMate_queryGameMateCount(handlerNum);
	}

	/// <summary>
	/// index and count go to native code unchanged to select a slice of the list, with no bounds
	/// check here.
	/// </summary>
	public static void QueryGameMateList(int index, int count, HSPGameMate.HSPQueryGameMateListCB callback)
	{
		Debug.Log("[HSPGameMate] QueryGameMateList");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		HSPUnityPluginController.hsp_gameMate_queryGameMateList(index, count, handlerNum);
	}
	
	/// <summary>
	/// The relation arrives as an HSPGameMateRelationType through OnRelationReceive.
	/// </summary>
	public static void QueryRelation(long memberNo, HSPGameMate.HSPQueryRelationCB callback)
	{
		Debug.Log("[HSPGameMate] QueryRelation");
		
        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
		}
		HSPUnityPluginController.hsp_gameMate_queryRelation(memberNo, handlerNum);
	}
	
	/// <summary>
	/// Listeners are added, not replaced, so several can be registered for the same event type. The
	/// collection is static and shared by the whole app, and a null listener is not rejected here.
	/// </summary>
	public static void AddGameMateRequestProposalListener(HSPGameMate.HSPGameMateRequestProposalListener listener)
	{
		Debug.Log("[HSPMessage] AddGameMateRequestProposalListener");
		
		HSPUnityPluginController.sGameMateRequestProposalListenerSet.Add(listener);
	}
	
	public static void AddGameMateRequestAcceptionListener(HSPGameMate.HSPGameMateRequestAcceptionListener listener)
	{
		Debug.Log("[HSPMessage] AddGameMateRequestAcceptionListener");
		
		HSPUnityPluginController.sGameMateRequestAcceptionListenerSet.Add(listener);
	}
	
	public static void AddGameMateRequestRejectionListener(HSPGameMate.HSPGameMateRequestRejectionListener listener)
	{
		Debug.Log("[HSPMessage] AddGameMateRequestRejectionListener");
		
		HSPUnityPluginController.sGameMateRequestRejectionListenerSet.Add(listener);
	}
	
	public static void AddGameMateRemovalListener(HSPGameMate.HSPGameMateRemovalListener listener)
	{
		Debug.Log("[HSPMessage] AddGameMateRemovalListener");
		
		HSPUnityPluginController.sGameMateRemovalListenerSet.Add(listener);
	}

}
