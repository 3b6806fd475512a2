/*
 * Stage states; readyToStart aliases eStart at 0, and eALayerClear is 6.
 */
using UnityEngine;

public enum StageState
{
	eStart,
	ePlay,
	eStop,
	eFail,
	eSuccess,
	eNone,
	eALayerClear,
	readyToStart = eStart,
}
