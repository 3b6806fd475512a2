/*
 * Plain records for member profiles and scores, plus a comparer that orders scores from highest to
 * lowest.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HSPUnity_Base;

public class EvvetiaProfile{
	public string name;
	public long memberNo;
	public string photoPath;
}

public class EvvetiaScore{
	public double score;
	public int grade;
	public long memberNo;
	public string mid;
	public string name;
	public string photoPath;
	public bool sendChallengeMessage;
}

public class EvvetiaScoreComparer : IComparer<EvvetiaScore>{
	/// <summary>
	/// Reversed order: comparing 90 with 75 returns -1, so 90 sorts first; equal scores return 0.
	/// </summary>
	public int Compare( EvvetiaScore a , EvvetiaScore b ){
		if(a.score < b.score) return 1;
		if(a.score > b.score) return -1;
		return 0;
	}
}
