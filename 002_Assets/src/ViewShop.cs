/*
 * Serializable price records for coin and clover store items, filled in as inspector data.
 */
using UnityEngine;

[System.Serializable]
public class CoinStore
{
    public string cost;	// アイテム価格
    public int coinCount; 		// コイン数
	public string itemID;
	public int bouns;
}

[System.Serializable]
public class CloverStore
{
    public int cost;	// アイテム価格
    public int count; 		// クローバー数
}
