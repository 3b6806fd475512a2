/*
 * Four item states, numbered 0 to 3 in declared order.
 */
using UnityEngine;
public enum ItemState
{
	Fly,
	Ready,
	UseFail,
	UseSuccess,
}
