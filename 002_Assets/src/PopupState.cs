/*
 * Several view and popup enums; aliased members share a value, so a switch cannot list both names
 * as separate cases.
 */
using UnityEngine;

public enum V3ViewState
{
    eNone,
    eUpgrade,
    eStore,
    eOption,
    eMessageBox,
    eRecommend,
    eRanking,
    eUI
}
public enum PopupButtonType
{
	eYes,
	eNo,
	eOk,
	eClose,
	eDecide = eYes,
	eSendQuest = eYes
}
public enum ThrowType
{
	eTutorial,
	eNormal_0 = eTutorial,
	/// <summary>
	/// eNormal is 1, one past eNormal_0, which shares 0 with eTutorial.
	/// </summary>
	eNormal,
	eNormal_1,
	eBall,
	eBall_1,
	eMulti,
	eMulti_1,
	eFast,
	eFast_1
}
public enum SmokeType
{
	eNormal,
	eArrowFail,
	eArrowSuccess
}
