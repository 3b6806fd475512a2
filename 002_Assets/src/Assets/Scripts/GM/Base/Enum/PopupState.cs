using UnityEngine;

public enum V3ViewState
{
    eNone,
    eUpgrade,
    eStore,
    eOption,
    eMessageBox,
    eRecommend,
    eRanking
}
public enum PopupButtonType
{
	eYes,
	eNo,
	eOk,
	eClose
}
public enum ThrowType
{
	eTutorial,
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
