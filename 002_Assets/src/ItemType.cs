/*
 * Item kinds; MaxNum equals 5, the number of kinds before it, and None is 6.
 */
using UnityEngine;

public enum ItemType
{
    ePoison,
	eLife,
	eBoom,
	eShield,
	eTimeStop,
    MaxNum,
    None,
}
