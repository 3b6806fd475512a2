/*
 * Serializable tuning records edited in the inspector. They hold per-animal spawn and speed
 * ranges, overall distance, speed-up and spawn settings, timed animal events, and object and item
 * spawn entries.
 */
using UnityEngine;

[System.Serializable]
public class ChallengeAnimalInfo {
	public Animal animal;
	public int makeStartPos;
	public int makeEndPos;
	public int makeAmount;
	public int speedStartPos;
	public int speedEndPos;
	public float speedAdd;

	/// <summary>
	/// Runtime-only and not serialized, so it starts at 0 on every load instead of keeping an
	/// inspector value.
	/// </summary>
	[System.NonSerialized]
	public float makePoint = 0;
}

[System.Serializable]
public class ChallengeRandMakeInfo {
	
	//動物が集団で動く時のカーブ度あい
	public float animalCurveRadio = 1;

	//リボンを出現させる距離
	public float startDistace;
	//距離が大きくなることで動物のレべルを上げる。このパラメータがその上げ幅
	public float AddLevel_byTime;
	//同時に生成できる動物の上限
	public int animalMaxNum;

	//リボン速度上昇１
	public float speedUpPower_1 = 1;
	public float speedUpTime_1;
	public float speedUpAnimal_1;
	public float speedUpScroll_1;

	//リボン速度上昇２
	public float speedUpPower_2 = 1;
	public float speedUpTime_2;
	public float speedUpAnimal_2;
	public float speedUpScroll_2;


	public float MakeItemTime = 10;
	public float MakeTreelogDistance = 50;
	public float MakeTreelogFirst = 20;
	
	public float MakeObjDistance = 3;
	public float MakeBoostObjDistance = 15;
	public float MakeUFOObjTime = 20;

	/// <summary>
	/// Object spawn entries, each pairing an ObjectType with a start position and an amount.
	/// </summary>
	public ChallengeObject[] objects;
	public int eventAnimalNum;
	
	public float UFOSpeed_Min = 1;
	public float UFOSpeed_Max = 1.2f;
	public float MakeBoostObjFirst = 20;
	public Vector2 MakeCloudTime = new Vector2(5, 10);
	//ブーストの吹っ飛ばす率
	public float BoostPowerRatio = 1;
}

[System.Serializable]
public class AnimalEventMakeInfo
{
	//アニマルの種類 0=ハチ,1=サメ
	public int  type;   //アニマル種類
	//アニマルの位置 0=左,1=右,2=上
	public int  track;  //表示する場所
	//表示する時間
	public float delay; //この速度地以降なら発生する
	//表示してるかどうか
	[System.NonSerialized]
	public bool maked;
}
[System.Serializable]
public class ChallengeEventMakeInfo {
	
	public string text;			//イベント警告文
	public float makeStartPos;	//イベントの生成位置(前)
	public float makeEndPos;	//イベントの生成位置(後)
    public int   makeAmount;	//イベント内の最低生成動物
	
	public float endTimer;		//イベント開始から何秒にでてくる動物まで動物が出現するのかを調整用
	
	/// <summary>
	/// The per-animal entries of this event, each with its own delay and a made flag that is not
	/// serialized.
	/// </summary>
	public AnimalEventMakeInfo[] events;
}

[System.Serializable]
public class ChallengeObject {
	public ObjectType obj;
	public float makeStartPos;
	public int makeAmount;
}
/// <summary>
/// Same shape as ChallengeObject, but keyed by ItemType.
/// </summary>
[System.Serializable]
public class ChallengeItem {
	public ItemType type;
	public float makeStartPos;
	public int makeAmount;
}
