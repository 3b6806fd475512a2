/*
 * Three menu states, numbered 0 to 2 in declared order.
 */
using UnityEngine;
public enum MenuState
{
	eMenu,
	eChapter,
	eStage,
}
