/*
 * Five boss states with explicit values 0 to 4, so each number stays fixed.
 */
using UnityEngine;

public enum BossState
{
	eIdle	= 0,
	eRun	= 1,
	eAttack	= 2,
	eWin	= 3,
	eHit	= 4,
}
