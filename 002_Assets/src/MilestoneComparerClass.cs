/*
 * Sorts Milestone objects by world x position, largest first, through the non-generic IComparer
 * interface.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Milestoneクラス比較用クラス
/// </summary>
public class MilestoneComparerClass : IComparer {
	int IComparer.Compare( object x , object y ) {
		Milestone a = x as Milestone;
		Milestone b = y as Milestone;
		if( a.transform.position.x > b.transform.position.x ) return -1;
		if( a.transform.position.x < b.transform.position.x ) return 1;
		return 0;
	}
}
