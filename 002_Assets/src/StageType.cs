/*
 * Four stage kinds, numbered 0 to 3 in declared order.
 */
using UnityEngine;

public enum StageType
{
	eDownAll,
	eQuickQuick,
	eDefence,
	eBoss,
}
