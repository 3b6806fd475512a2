/*
 * Level stats; eMaxNum is 4, the number of entries declared before it.
 */
using UnityEngine;

public enum LevelType
{
	ePowerShot,
	eLife,
	eRocketmoveTime,
	eItemfrequency,
	eMaxNum
}
