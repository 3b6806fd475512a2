/*
 * Runs an endless side-scrolling challenge stage and keeps its distance, world tilt, spawning and
 * boost phases in step. Each frame Update advances the shared distance through
 * Define.ChallengeScroll, moves and re-textures the ground, sky and ruler, and spawns UFOs, boost
 * pickups, logs, items, ground objects and background trees once their timers or next-spawn
 * distances are passed. ScrollBoost starts a fast boost through ScrollBoostInfoSet; when the boost
 * and its coast-down end, Update reselects the active level curve by distance and empties the
 * spawn bags. GetDelayTime, MakeEventAnimal and GetRandAnimal pace and pick animals from the same
 * curve and bags, sharing state through static Define fields.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ChallengeManager : MonoBehaviour
{
	private SpriteManager2 spriteManager;
	Vector3 distancePos;
	Vector3 distanceBestPos;
	Vector3 distanceBestTextPos;
	/// <summary>
	/// Components are 0–255 values divided by 255 into the 0–1 range Color expects.
	/// </summary>
	Color bestColor = new Color(245.0f / 255, 190.0f / 255, 4.0f / 255);
	
	public ChallengeAnimalInfo[] animals;
	public ChallengeEventMakeInfo[] eventMake;
	/// <summary>
	/// Selection scans from the end for the highest index whose startDistace is at or below the
	/// current distance, so with ascending startDistace this is the furthest stage reached.
	/// </summary>
	public ChallengeRandMakeInfo[] levelCurves;
	/// <summary>
	/// Sampled in GetDelayTime at the distance covered since the last boost.
	/// </summary>
	public AnimationCurve makeTimeCurve = new AnimationCurve();
	
	/// <summary>
	/// Index into levelCurves; starts at 0 and changes only when a boost starts or fully ends.
	/// </summary>
	int current_RandMakeInfo;
	/// <summary>
	/// Spawn bag: each animals index is added makeAmount times and removed when drawn, so picks are
	/// weighted and without replacement until the bag empties and is refilled.
	/// </summary>
	ArrayList animalBank = new ArrayList();
	ArrayList eventBank = new ArrayList();

	/// <summary>
	/// Event wave state used only by MakeEventAnimal; eventAnimalCount counts regular animals still
	/// owed before the next wave.
	/// </summary>
	bool eventMaking;
	float eventMakeTimer;
	int eventAnimalCount;
	int current_EventMakeInfo;

	/// <summary>
	/// Distance at which the next ground object spawns; starting at 0, the first one appears as
	/// soon as distance passes 0.
	/// </summary>
	float objMakePosition;
	ArrayList objBank = new ArrayList();

	float itemMakeTimer;
	ArrayList itemBank = new ArrayList();

	float treeLogMakePosition;
	/// <summary>
	/// Set by ScrollBoostInfoSet when power is at least 100, choosing the Full speed and duration
	/// values.
	/// </summary>
	bool boostPowerFull;
	Matrix4x4 guiMatrix;
	public float scrollNormal_Speed = 0.2f;
	//滾動背景的速度
	//----------機關車1
	public float scrollBoost_Speed = 10.0f;
	//跑火箭的速度
	public float scrollBoost_MaxTime = 3.0f;
	//時間
	//----------機關車2
	public float scrollBoost_SpeedFull = 10.0f;
	public float scrollBoost_MaxTimeFull = 3.0f;

	public float scrollSpeed_HitAnimal = 2.0f;
	/// <summary>
	/// Seconds of boost left; boost speed scales with this value plus one.
	/// </summary>
	[NonSerialized]
	public float scrollBoost_Timer = 0;
	//火箭時間
	[NonSerialized]
	public float scrollBoostSleep_Timer = 0;
	/// <summary>
	/// Despite the name, a distance threshold: a boost pickup spawns once the distance passes it.
	/// </summary>
	float makeScrollBoost = 1;
	/// <summary>
	/// Seconds until the next UFO may spawn.
	/// </summary>
	float makeUFO = 1;
	/// <summary>
	/// Subtracted from each animal delay in GetDelayTime, so it shortens delays the further the run
	/// is into the current curve.
	/// </summary>
	float levelCurveAddLevel;
	//時間上升級
	public float animalAddSpeed;
	/// <summary>
	/// Reset to 1 every frame and raised by an active speed-up tier; it scales BoostPowerRatio when
	/// a boost starts or ends.
	/// </summary>
	float speedUp_Power = 1;
	//威力的速度
	public ChallengeItem[] items;
	//道具東西
	[NonSerialized]
	public bool scrolling_Boost;
	Transform groundObjsPos;
	public GameObject groundObjs;
	//groundObjs 整個背景
	public GameObject rulerObjs;
	//遊戲尺
	public ScrollBoost objScrollBoost;
	//火箭
	public AudioClip soundBoostStart;
	public AudioClip soundBoostStartMax;

	public GameObject skyObj;
	//背景模型
	public UFO UFO;
	public GameObject bigTarget;
	public GameObject roller;
	public GameObject rollerB;
	public GameObject rollerBar;
	public GameObject[] objBackTree;
	//森林場景
	public GameObject[] objOnGround;
	//地上的物件
	Quaternion wallLocalRot;
	float treeMakePosition;
	float treeMakePositionAdd;
	/// <summary>
	/// Flips on every tree so trees alternate between depth 4.6 and 4.3.
	/// </summary>
	bool treeMakePositionBefore;
	Transform skyObjPos;
	Vector3 groundDir;
	Vector3 gravity = new Vector3(0, -9.81f, 0);
	//重力
	[NonSerialized]
	public bool byAnimalBoost;
	
	//----------
	void Awake()
	{
		Define.challengeManager = this;
		spriteManager = GetComponent<SpriteManager2>();
		// Scales GUI drawing from the Define.GUIReX by Define.GUIReY reference size to the actual
		// screen.
		guiMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / Define.GUIReX, Screen.height / Define.GUIReY, 1));
	}
	
	void Start ()
	{
		Define.ufoCount = 0;
		Define.rocketCount = 0;
		// Ground objects are placed at an x position plus groundDir times a lane value, so they
		// follow the tilted ground plane.
		groundDir = Define.groundRotation * -Vector3.up;
		//------------記分板說明字
		distancePos = new Vector3(Define.screenWidth * 0.535f, Define.screenHeight * 0.73f, 0);
		distanceBestPos = new Vector3(Define.screenWidth * 0.535f, Define.screenHeight * 0.81f, 0);
		distanceBestTextPos = new Vector3(Define.screenWidth * 0.35f, Define.screenHeight * 0.8f, 0);
		
		// First item comes after 5 to 15 seconds.
		itemMakeTimer = 10.0f + 10.0f * UnityEngine.Random.Range(-0.5f, 0.5f);
		current_RandMakeInfo = 0;
		skyObjPos = skyObj.transform;
		groundObjsPos = groundObjs.transform;
		
		treeLogMakePosition = levelCurves[current_RandMakeInfo].MakeTreelogFirst;
		makeScrollBoost = levelCurves[current_RandMakeInfo].MakeBoostObjFirst;
		// A power of 0 gives a zero boost timer, so no boost starts, but ratios, the cloud timer,
		// the UFO timer and eventAnimalCount are loaded from the first curve.
		ScrollBoostInfoSet(0);
		
		// Fills the visible background with trees from x −10 until the position passes 9, before
		// any scrolling.
		treeMakePosition = -10;
		
		while (treeMakePosition < 9)
		{
			float addTree = UnityEngine.Random.Range(1.0f, 6.0f);
			treeMakePositionAdd += addTree;
			treeMakePosition += addTree;
			
			int treeIndex = 0;
			float rnd = UnityEngine.Random.value * 10.0f;
			// Small gaps (under 2.5) or a run total under 3 pick from indices 5–7 (80/10/10%);
			// otherwise the total resets and indices 3, 0, 1, 2, 4 are picked at 40/30/10/10/10%.
			// Example: gaps 1.5 then 4.0 give total 5.5, so the second tree uses the larger set.
			if (addTree < 2.5f || treeMakePositionAdd < 3.0f)
			{
				if (rnd < 8)
				{
					treeIndex = 5;
				}
				else if (rnd < 9)
				{
					treeIndex = 6;
				}
				else
				{
					treeIndex = 7;
				}
			}
			else
			{
				treeMakePositionAdd = 0.0f;
				if (rnd < 4)
				{
					treeIndex = 3;
				}
				else if (rnd < 7)
				{
					treeIndex = 0;
				}
				else if (rnd < 8)
				{
					treeIndex = 1;
				}
				else if (rnd < 9)
				{
					treeIndex = 2;
				}
				else
				{
					treeIndex = 4;
				}
			}
			float dist = 4.6f;
			if (treeMakePositionBefore)
			{
				dist = 4.3f;
			}
			treeMakePositionBefore = !treeMakePositionBefore;

			Instantiate(objBackTree[treeIndex], new Vector3(treeMakePosition, 0.0f, 0) + groundDir * dist, Define.ObjChallengeAppearRot);
		}
		// Runtime tree spawning begins once the distance passes 1.
		treeMakePosition = 1.0f;
		if (Define.audioEnable)
		{
			audio.pitch = 1;
		}
		else
		{
			audio.Stop();
		}

		Define.challengeBestDistace = SaveManager.GetFloat("ChallengeBestDistace", 0);

		// Same anchor points as Update and OnDrawGizmos: the bar sits midway between the two
		// rollers and faces along the line joining them.
		Vector3 startPos = roller.transform.TransformPoint(new Vector3(0, -16, 1.5f));
		Vector3 endPos = rollerB.transform.TransformPoint(new Vector3(0, -16, 1.5f));
		rollerBar.transform.position = (startPos + endPos) * 0.5f;
		rollerBar.transform.rotation = Quaternion.LookRotation((startPos - endPos).normalized, Vector3.left);
	}
	
	/// <summary>
	/// Yields once and finishes without other effects.
	/// </summary>
	IEnumerator MakeMilestone()
	{
		yield return 0;
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.white;
		Vector3 startPos = roller.transform.TransformPoint(new Vector3(0, -16, 1.5f));
		Vector3 endPos = rollerB.transform.TransformPoint(new Vector3(0, -16, 1.5f));
		Gizmos.DrawLine(startPos, endPos);
	}

	void Update ()
	{
		// Stage music plays only in ePlay with audio enabled; any other combination stops it.
		if (Define.stageStage != StageState.ePlay)
		{
			if (audio.isPlaying)
			{
				audio.Stop();
			}
		}
		else if (Define.audioEnable)
		{
			if (!audio.isPlaying)
			{
				audio.Play();
			}
		}
		else if (audio.isPlaying)
		{
			audio.Stop();
		}

		// While time or the game is stopped, nothing below runs, so spawn timers and scrolling
		// freeze.
		if (Define.timeStop || Define.gameStop) return;

		if (Define.stageStage == StageState.ePlay || Define.stageStage == StageState.eFail)
		{
			// Rollers sit 11 units ahead of the distance and spin in opposite directions by the
			// distance added this frame; 0.1 units turns them about 2.87 degrees.
			roller.transform.position = new Vector3(Define.challengeDistace + 11, 6.04f, 5.376f);	//ROLLER
			roller.transform.Rotate(Vector3.up, Define.challengeAddDistace * -114.64968f / 4.0f);
			rollerB.transform.position = new Vector3(Define.challengeDistace + 11, 2.939f, 7.5449f);
			rollerB.transform.Rotate(Vector3.up, Define.challengeAddDistace * 114.64968f / 4.0f);
		}

		Vector3 startPos = roller.transform.TransformPoint(new Vector3(0, -16, 1.5f));
		Vector3 endPos = rollerB.transform.TransformPoint(new Vector3(0, -16, 1.5f));
		rollerBar.transform.position = (startPos + endPos) * 0.5f;
		rollerBar.transform.rotation =  Quaternion.LookRotation((startPos - endPos).normalized, Vector3.left);

		speedUp_Power = 1;
		Quaternion worldRotation = Quaternion.Euler(new Vector3(0, 0, Define.worldRotationZ));//週邊物件設定 ex：背景，雲朵
		Define.challengeAnimalSpeedAdd = 0;
		bool bWorldReset = true;
		
		if (!scrolling_Boost)
		{
			// Tier 2 is checked first and clears bWorldReset, which skips tier 1. Tilt grows 4
			// degrees per second, capped at 8 here and at 4 for tier 1, so falling back to tier 1
			// snaps the tilt to 4. Both tiers apply only outside a boost.
			if (levelCurves[current_RandMakeInfo].speedUpTime_2 > 0 &&
			    levelCurves[current_RandMakeInfo].speedUpTime_2 < Define.challengeBoostTimer)
			{
				audio.pitch = 1.4f;//sound
				Define.challengeAnimalSpeedAdd = levelCurves[current_RandMakeInfo].speedUpAnimal_2;
				//電影角度調整
				bWorldReset = false;
				Define.worldRotationZ += Define.deltaTime * 4;
				Define.worldRotationZ = Mathf.Min(Define.worldRotationZ, 8);
				speedUp_Power = levelCurves[current_RandMakeInfo].speedUpPower_2;
			}

			if (bWorldReset &&
			    levelCurves[current_RandMakeInfo].speedUpTime_1 > 0 &&
			    levelCurves[current_RandMakeInfo].speedUpTime_1 < Define.challengeBoostTimer)
			{
				Define.challengeAnimalSpeedAdd = levelCurves[current_RandMakeInfo].speedUpAnimal_1;
				audio.pitch = 1.2f;
				bWorldReset = false;
				
				Define.worldRotationZ += Define.deltaTime * 4;
				Define.worldRotationZ = Mathf.Min(Define.worldRotationZ, 4);
				speedUp_Power = levelCurves[current_RandMakeInfo].speedUpPower_1;
			}
		}

		// With no tier active, the tilt returns toward 0 at 20 degrees per second and stops at 0.
		if (bWorldReset)
		{
			audio.pitch = 1;//sound
			Define.worldRotationZ -= Define.deltaTime * 20.0f;
			Define.worldRotationZ = Mathf.Max(Define.worldRotationZ, 0);
		}

		groundObjsPos.position = new Vector3(Define.challengeDistace, 0, 0);
		// Texture offset repeats every 22 units; at distance 33 it is 11/22 = 0.5.
		groundObjs.renderer.material.mainTextureOffset = new Vector2(((Define.challengeDistace % 22) / 22.0f), 0);
		
		// Shifts each child back by this frame's added distance, cancelling the parent's forward
		// move when challengeAddDistace equals the change in challengeDistace, so the children
		// stay put in world space.
		for (int i = 0; i < groundObjs.transform.childCount; i++)
		{
			groundObjs.transform.GetChild(i).transform.position -= Vector3.right * Define.challengeAddDistace;
		}
		
		skyObjPos.position = new Vector3(Define.challengeDistace, skyObjPos.position.y, skyObjPos.position.z);
		skyObjPos.rotation = worldRotation;
		// Sky texture repeats every 88 units and scrolls with the opposite sign.
		skyObj.renderer.material.mainTextureOffset = new Vector2(-(Define.challengeDistace % 88.0f) / 88.0f, 0);
		
		rulerObjs.transform.position = new Vector3(Define.challengeDistace, -4.5804f, -5.9847f);
		// Ruler texture scrolls 12 repeats per 22 units of distance.
		rulerObjs.renderer.material.mainTextureOffset = new Vector2(-12.0f * (Define.challengeDistace % 22) / 22.0f, 0);
		
		
		
		if (Define.stageStage == StageState.ePlay && !scrolling_Boost)//---怪物UFO 
		{
			makeUFO -= Define.deltaTime;
			// No UFO spawns when MakeUFOObjTime is 0 or less. The next wait is 0.7–1.3 times that
			// time, e.g. 10 gives 7–13 s. A UFO starts 14 units behind (moving right) or ahead
			// (moving left) on a random lane.
			if (makeUFO < 0 && levelCurves[current_RandMakeInfo].MakeUFOObjTime > 0)
			{
				makeUFO = levelCurves[current_RandMakeInfo].MakeUFOObjTime + levelCurves[current_RandMakeInfo].MakeUFOObjTime * UnityEngine.Random.Range(-0.3f, 0.3f);
				
				if (UnityEngine.Random.value > 0.5f)
				{
					Vector3 p = new Vector3(Define.challengeDistace - 14.0f, 5.0f, 0) + groundDir * UnityEngine.Random.Range(-6.0f, 4.0f);
					UFO u = Instantiate(UFO, p, Quaternion.Euler(270, 0, 0)) as UFO;
					u.bRight = true;
					u.speedScale = UnityEngine.Random.Range(levelCurves[current_RandMakeInfo].UFOSpeed_Min, levelCurves[current_RandMakeInfo].UFOSpeed_Max);
				}
				else
				{
					Vector3 p = new Vector3(Define.challengeDistace + 14.0f, 5.0f, 0) + groundDir * UnityEngine.Random.Range(-6.0f, 4.0f);
					UFO u = Instantiate(UFO, p, Quaternion.Euler(270, 0, 0)) as UFO;
					u.bRight = false;
					u.speedScale = UnityEngine.Random.Range(levelCurves[current_RandMakeInfo].UFOSpeed_Min, levelCurves[current_RandMakeInfo].UFOSpeed_Max);
				}
			}
		}
		
		if (Define.stageStage == StageState.ePlay && 
		    !scrolling_Boost &&
		    makeScrollBoost < Define.challengeDistace)//---------------------Start
		{//機關車
			// Next pickup lands between D and 1.2·D ahead of the current distance, where D is
			// MakeBoostObjDistance.
			makeScrollBoost = Define.challengeDistace + UnityEngine.Random.Range(levelCurves[current_RandMakeInfo].MakeBoostObjDistance, levelCurves[current_RandMakeInfo].MakeBoostObjDistance + levelCurves[current_RandMakeInfo].MakeBoostObjDistance * 0.2f);
			Instantiate(objScrollBoost, new Vector3(Define.challengeDistace + 12.0f, -3.9f, -6.4f), Quaternion.identity);
		}//-------------------------------------End

		if (Define.stageStage == StageState.ePlay && !scrolling_Boost && treeLogMakePosition < Define.challengeDistace)
		{//木頭
			// Logs follow the same D to 1.2·D scheme with MakeTreelogDistance.
			treeLogMakePosition = Define.challengeDistace + UnityEngine.Random.Range(levelCurves[current_RandMakeInfo].MakeTreelogDistance, levelCurves[current_RandMakeInfo].MakeTreelogDistance + levelCurves[current_RandMakeInfo].MakeTreelogDistance * 0.2f);
			Define.stageManager.MakeTreeLog();
		}
		
		if (Define.stageStage == StageState.ePlay)
		{//道具
			itemMakeTimer -= Define.deltaTime;
			// Items keep spawning during boosts. The wait is MakeItemTime times 0.5–1.5, minus the
			// upgrade bonus for levelSkill[3], which must be at least 1 to index the table.
			// Example: 20 s and bonus 2 give 8–28 s.
			if (itemMakeTimer < 0 && levelCurves[current_RandMakeInfo].MakeItemTime > 0)
			{
				itemMakeTimer = levelCurves[current_RandMakeInfo].MakeItemTime + levelCurves[current_RandMakeInfo].MakeItemTime * UnityEngine.Random.Range(-0.5f, 0.5f);
				itemMakeTimer -= ViewUpgrade.instanse.item_frequency[Define.levelSkill[3]-1];
				
				// The bag refills only with items whose makeStartPos has been reached; if none
				// qualify, no item appears and the timer still restarts.
				if (items.Length > 0)
				{
					if (itemBank.Count <= 0)
					{
						for (int i = 0; i < items.Length; i++)
						{
							if (items[i].makeStartPos <= Define.challengeDistace)
							{
								for (int j = 0; j < items[i].makeAmount; j++)
								{
									itemBank.Add(i);
								}
							}
						}
					}
					if (itemBank.Count > 0)
					{
						int rand = UnityEngine.Random.Range(0, itemBank.Count);
						int objType = (int)itemBank[rand];
						itemBank.RemoveAt(rand);
						Define.itemMaker.AddItem(items[objType].type);
					}
				}
			}
		}
		
		// Ground objects spawn whether or not a boost is running; the next one is D times 0.5–1.5
		// ahead, where D is MakeObjDistance.
		if (objMakePosition < Define.challengeDistace)
		{//A區
			objMakePosition = Define.challengeDistace + levelCurves[current_RandMakeInfo].MakeObjDistance + levelCurves[current_RandMakeInfo].MakeObjDistance * UnityEngine.Random.Range(-0.5f, 0.5f);
			
			if (objBank.Count <= 0)
			{
				for (int i = 0; i < levelCurves[current_RandMakeInfo].objects.Length; i++)
				{
					if (levelCurves[current_RandMakeInfo].objects[i].makeStartPos <= Define.challengeDistace)
					{
						for (int j = 0; j < levelCurves[current_RandMakeInfo].objects[i].makeAmount; j++)
						{
							objBank.Add(i);
						}
					}
				}
			}
			
			if (objBank.Count > 0)
			{
				// The integer Random.Range excludes its maximum, so lanes 0–4 are chosen here,
				// then offset 0.5–1.0 to either side.
				float track = Define.animalMaker.trackList[UnityEngine.Random.Range(0, 5)].pos;
				if (UnityEngine.Random.value > 0.5f)
				{
					track += 0.5f + UnityEngine.Random.value * 0.5f;
				}
				else
				{
					track -= 0.5f + UnityEngine.Random.value * 0.5f;
				}
				
				int rand = UnityEngine.Random.Range(0, objBank.Count);
				int objType = (int)objBank[rand];
				objBank.RemoveAt(rand);

				// Palms are forced to lanes 3–4 with a positive offset and oak kegs to lanes 0–2
				// with a negative one, keeping them on opposite sides.
				if (levelCurves[current_RandMakeInfo].objects[objType].obj == ObjectType.eTreePalm)
				{
					track = Define.animalMaker.trackList[UnityEngine.Random.Range(3, 5)].pos;
					track += 0.5f + UnityEngine.Random.value * 0.5f;
				}
				else if (levelCurves[current_RandMakeInfo].objects[objType].obj == ObjectType.eOakkeg)
				{
					track = Define.animalMaker.trackList[UnityEngine.Random.Range(0, 3)].pos;
					track -= 0.5f + UnityEngine.Random.value * 0.5f;
				}
				
				// The ObjectType value cast to int indexes the prefab, so objOnGround must follow
				// the enum's order.
				Instantiate(objOnGround[(int)(levelCurves[current_RandMakeInfo].objects[objType].obj)], new Vector3(Define.challengeDistace + 12.0f, 0, 0) + groundDir * track, Define.ObjChallengeAppearRot);
			}
		}//-----------------------------End of A區
		
		if (treeMakePosition < Define.challengeDistace)
		{
			float addTree = UnityEngine.Random.Range(1.0f, 6.0f);
			treeMakePositionAdd += addTree;
			// Because the position is the distance plus addTree, the test below reduces to addTree
			// < 2.5, the same rule as in Start.
			treeMakePosition = Define.challengeDistace + addTree;
			
			int treeIndex = 0;
			float rnd = UnityEngine.Random.value * 10.0f;
			if (treeMakePosition < 2.5f + Define.challengeDistace || treeMakePositionAdd < 3.0f)
			{
				if (rnd < 8)
				{
					treeIndex = 5;
				}
				else if (rnd < 9)
				{
					treeIndex = 6;
				}
				else
				{
					treeIndex = 7;
				}
			}
			else
			{
				treeMakePositionAdd = 0.0f;
				if (rnd < 4)
				{
					treeIndex = 3;
				}
				else if (rnd < 7)
				{
					treeIndex = 0;
				}
				else if (rnd < 8)
				{
					treeIndex = 1;
				}
				else if (rnd < 9)
				{
					treeIndex = 2;
				}
				else
				{
					treeIndex = 4;
				}
			}
			float dist = 4.6f;
			if (treeMakePositionBefore)
			{
				dist = 4.3f;
			}
			treeMakePositionBefore = !treeMakePositionBefore;
			
			// Trees always appear 12 units ahead of the current distance, whatever
			// treeMakePosition holds.
			Instantiate(objBackTree[treeIndex], new Vector3(Define.challengeDistace + 12.0f, 0, 0) + groundDir * dist, Define.ObjChallengeAppearRot);
		}//--------------------->bg object end
		
		
		// Editor-only debug keys: Right Arrow scrolls forward and Up Arrow fills boost power.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			if (Input.GetKey(KeyCode.RightArrow))
			{
				Define.ChallengeScroll(Define.deltaTime * 10);
			}
			if (Input.GetKeyDown (KeyCode.UpArrow))
			{
				Define.boostPower = 100;
			}
		}
		
		if (Define.stageStage == StageState.ePlay ||
		    Define.stageStage == StageState.eFail)
		{
			// The hit-animal bonus decays at 1 per second, held within 0–1, and scales
			// scrollSpeed_HitAnimal.
			scrollBoost_Timer -= Define.deltaTime;
			Define.boostScroll_HitAnimal -= Define.deltaTime;//撞動物影響速度
			Define.boostScroll_HitAnimal = Mathf.Clamp01(Define.boostScroll_HitAnimal);
			float addSpeed = Define.boostScroll_HitAnimal * scrollSpeed_HitAnimal;
			
			Define.challengeScrollSpeedAdd = 0;
			// Tier 2 is assigned last and overrides tier 1; unlike the tilt, this extra scroll
			// speed also applies during a boost.
			if (levelCurves[current_RandMakeInfo].speedUpTime_1 > 0 &&
			    levelCurves[current_RandMakeInfo].speedUpTime_1 < Define.challengeBoostTimer)
			{
				Define.challengeScrollSpeedAdd = levelCurves[current_RandMakeInfo].speedUpScroll_1;
			}
			if (levelCurves[current_RandMakeInfo].speedUpTime_2 > 0 &&
			    levelCurves[current_RandMakeInfo].speedUpTime_2 < Define.challengeBoostTimer)
			{
				Define.challengeScrollSpeedAdd = levelCurves[current_RandMakeInfo].speedUpScroll_2;
			}
			addSpeed += Define.challengeScrollSpeedAdd;
			
			// After the boost ends, the coast timer falls at 2 per second, so from 1 it lasts 0.5
			// s.
			if (scrollBoost_Timer <= 0)//不是機關車狀態
			{
				scrollBoostSleep_Timer -= Define.deltaTime * 2;
			}
			
			// Example: scrollBoost_Speed 10 and 2 s left gives 10·3 + addSpeed units per second,
			// easing to 10 + addSpeed as the timer reaches 0.
			if (scrollBoost_Timer > 0)//是機關車狀態
			{
				scrolling_Boost = true;
				if (boostPowerFull)
				{
					Define.ChallengeScroll(Define.deltaTime * (scrollBoost_SpeedFull * (scrollBoost_Timer + 1) + addSpeed));
				}
				else
				{
					Define.ChallengeScroll(Define.deltaTime * (scrollBoost_Speed * (scrollBoost_Timer + 1) + addSpeed));
				}
				scrollBoostSleep_Timer = 1;
				
			}
			else if (scrollBoostSleep_Timer > 0)
			{
				scrolling_Boost = true;
				Define.challengeBoostTimer = 0;
				Define.challengeBoostDistance = 0;
				if (boostPowerFull)
				{
					Define.ChallengeScroll(Define.deltaTime * (scrollBoost_SpeedFull * scrollBoostSleep_Timer + addSpeed));
				}
				else
				{
					Define.ChallengeScroll(Define.deltaTime * (scrollBoost_Speed * scrollBoostSleep_Timer + addSpeed));
				}
			}
			else
			{
				// Runs once on the first normal frame after a boost. It reselects the curve,
				// empties all bags, resets combos and schedules the next log and pickup relative
				// to the current distance.
				if (scrolling_Boost)
				{
					for (int i = levelCurves.Length - 1; i >= 0; i--)
					{
						if (levelCurves[i].startDistace <= Define.challengeDistace)
						{
							current_RandMakeInfo = i;
							break;
						}
					}
					objBank.Clear();
					itemBank.Clear();
					animalBank.Clear();
					byAnimalBoost = false;
					Define.challengeBoostTimer = 0;
					Define.challengeBoostDistance = 0;
					Define.animalCount_comboKill = 0;
					Define.hitComboCount = 0;
					Define.boostPowerRatio = levelCurves[current_RandMakeInfo].BoostPowerRatio * speedUp_Power;
					Define.cloudManager.makeTimer = levelCurves[current_RandMakeInfo].MakeCloudTime;

					treeLogMakePosition = levelCurves[current_RandMakeInfo].MakeTreelogFirst + Define.challengeDistace;
					makeScrollBoost = levelCurves[current_RandMakeInfo].MakeBoostObjFirst + Define.challengeDistace;
				}
				scrolling_Boost = false;
				
				// Normal scrolling at base speed plus the hit-animal and tier bonuses.
				Define.ChallengeScroll(Define.deltaTime * (scrollNormal_Speed + addSpeed));
			}
		}
		
		// Gravity is rotated with the world tilt so physics objects fall along the tilted ground.
		Physics.gravity = worldRotation * gravity;
		if (!Define.flyArrow)
		{
			// The camera drops 0.14 per degree of tilt; at 8 degrees its target y is −2.12.
			Define.mainCamera.m_TargetPos.y = -1 + -Mathf.Abs(Define.worldRotationZ) * 0.14f;
			Define.mainCamera.m_Transform.rotation = worldRotation;
		}
	}
	/// <summary>
	/// in_Power is a 0–100 percentage of the maximum boost time plus the rocket upgrade for
	/// levelSkill[2]. Example: power 50, MaxTime 3, upgrade 1 gives 2 s. ScrollBoost calls this
	/// before reselecting the curve, so the values come from the curve active when the boost began.
	/// </summary>
	void ScrollBoostInfoSet(float in_Power)//在ScrollBoost裡面
	{
		boostPowerFull = false;
		if (in_Power >= 100)
		{
			boostPowerFull = true;
		}
		scrollBoost_Timer = in_Power * (scrollBoost_MaxTime + ViewUpgrade.instanse.rocket_moveTime[Define.levelSkill[2]-1]) * 0.01f;
		if (boostPowerFull)
		{
			scrollBoost_Timer = in_Power * (scrollBoost_MaxTimeFull + ViewUpgrade.instanse.rocket_moveTime[Define.levelSkill[2]-1]) * 0.01f;
		}

		// Distance into the current curve; AddLevel_byTime times this grows levelCurveAddLevel,
		// shortening later animal delays.
		Define.challengeLevelDistance = Define.challengeDistace - levelCurves[current_RandMakeInfo].startDistace;
		levelCurveAddLevel = levelCurves[current_RandMakeInfo].AddLevel_byTime * Define.challengeLevelDistance;
		Define.boostPowerRatio = levelCurves[current_RandMakeInfo].BoostPowerRatio * speedUp_Power;
		Define.cloudManager.makeTimer = levelCurves[current_RandMakeInfo].MakeCloudTime;
		
		makeUFO = levelCurves[current_RandMakeInfo].MakeUFOObjTime + levelCurves[current_RandMakeInfo].MakeUFOObjTime * UnityEngine.Random.Range(-0.3f, 0.3f);
		// The int overload excludes the maximum, so 0 to eventAnimalNum−1 regular animals come
		// before the next event wave.
		eventAnimalCount = UnityEngine.Random.Range(0, levelCurves[current_RandMakeInfo].eventAnimalNum);
	}
	
	/// <summary>
	/// byUFO boosts use in_Power; otherwise the player's stored Define.boostPower is spent and
	/// reset to 0. Either way the combo counters and bags reset.
	/// </summary>
	public void ScrollBoost(bool byUFO, float in_Power)
	{
		if (Define.stageStage != StageState.ePlay)
		{
			return;
		}

		// Ignored when the player has no power and the boost timer is positive, unless the call
		// comes from a UFO.
		if (Define.boostPower <= 0 && !byUFO && Define.challengeBoostTimer > 0)
		{
			return;
		}

		if (!byUFO)
		{
			// Emits 10–15 particles scaled by the power percentage; at power 50 that is 5–7.
			Define.screenParticleEffect.StageClear((int)(UnityEngine.Random.Range(10.0f, 15.0f) * Define.boostPower / 100.0f));
			ScrollBoostInfoSet(Define.boostPower);
			if (Define.audioEnable)
			{
				if (boostPowerFull)
				{
					AudioSource.PlayClipAtPoint(soundBoostStartMax, Vector3.zero);
				}
				else
				{
					AudioSource.PlayClipAtPoint(soundBoostStart, Vector3.zero);
				}
			}
			Define.boostPower = 0;
		}
		else
		{
			ScrollBoostInfoSet(in_Power);
		}
		// A boost cancels any time-stop countdown.
		Define.timeStopTimer = 0;
		
		objBank.Clear();
		itemBank.Clear();
		animalBank.Clear();
		
		Define.challengeBoostTimer = 0;
		Define.challengeBoostDistance = 0;
		Define.animalCount_comboKill = 0;
		Define.hitComboCount = 0;
		
		for (int i = levelCurves.Length - 1; i >= 0; i--)
		{
			if (levelCurves[i].startDistace <= Define.challengeDistace)
			{
				current_RandMakeInfo = i;
				break;
			}
		}
	}
	
	/// <summary>
	/// Example: curve value 3, animalCurveRadio 1, levelCurveAddLevel 1 and random 0.4 give 2.4 s;
	/// any result below 0.5 is raised to 0.5.
	/// </summary>
	public float GetDelayTime()//-> in animal.cs 
	{
		Define.challengeLevelDistance = Define.challengeDistace - levelCurves[current_RandMakeInfo].startDistace;
		float timeReturn = makeTimeCurve.Evaluate(Define.challengeBoostDistance) * levelCurves[current_RandMakeInfo].animalCurveRadio;
		float result = timeReturn - levelCurveAddLevel + UnityEngine.Random.value;
		
		if (result < 0.5f)//能正常出現的東西
		{
			result = 0.5f;
		}

		return result;
	}
	
	/// <summary>
	/// Returns false while regular animals are still owed. Otherwise it starts or continues a wave
	/// and returns true. Its timer falls by deltaTime per call, so it must be called every frame
	/// for wave delays to mean seconds. With no wave in range, it owes 5 animals before retrying.
	/// </summary>
	public bool MakeEventAnimal()
	{
		#region EventAnimal
		#region Start

		if (eventAnimalCount > 0)//如果出現特定狀態就飛走
		{
			return false;
		}
		
		//---Create
		if (eventAnimalCount <= 0 && !eventMaking)
		{
			// Eligible waves need the distance between makeStartPos and makeEndPos; each wave is
			// added makeAmount times.
			if (eventBank.Count <= 0)//第一隻出來＝0
			{//一開始count數
				for (int i = 0; i < eventMake.Length; i++)
				{//奇怪動物
					if (eventMake[i].makeStartPos <= Define.challengeDistace &&
					    eventMake[i].makeEndPos >= Define.challengeDistace)
					{
						for (int j = 0; j < eventMake[i].makeAmount; j++)
						{//奇怪的動物出現
							eventBank.Add(i);
						}
					}
				}
			}
			
			if (eventBank.Count <= 0)
			{
				eventAnimalCount = 5;//出現特定狀態 怪
				return true;
			}
			
			int rand = UnityEngine.Random.Range(0, eventBank.Count);
			current_EventMakeInfo = (int)eventBank[rand];
			eventBank.RemoveAt(rand);//看掛板上面奇怪動物出來
			
			eventMakeTimer = eventMake[current_EventMakeInfo].endTimer;//delay時間
			
			// Clears the spawned flags so a wave picked again fires every entry.
			for(int i = 0; i < eventMake[current_EventMakeInfo].events.Length;i++)
			{
				eventMake[current_EventMakeInfo].events[i].maked = false;
			}
			
			eventMaking = true;
		}
		#endregion
		
		#region ProcessEevent
		// Seconds elapsed since the wave started, compared with each entry's delay.
		float makingTimer = eventMake[current_EventMakeInfo].endTimer - eventMakeTimer;//-==計時器
		
		//processEvent
		for (int i = 0; i < eventMake[current_EventMakeInfo].events.Length; i++)
		{//奇怪動物看板裡面動物
			if (!eventMake[current_EventMakeInfo].events[i].maked &&
			    eventMake[current_EventMakeInfo].events[i].delay <= makingTimer)
			{//能移動狀態
				eventMake[current_EventMakeInfo].events[i].maked = true;
				int type = eventMake[current_EventMakeInfo].events[i].type;
				float speedScale = 0;
				
				// speedEndPos 0 means full extra speed at once; otherwise it ramps linearly. Start
				// 100, end 300, distance 200 gives 0.5.
				if (animals[type].speedEndPos == 0)
				{
					speedScale = 1;
				}
				else
				{//跑的距離
					speedScale = (Define.challengeDistace - animals[type].speedStartPos) / (animals[type].speedEndPos - animals[type].speedStartPos);
				}
				speedScale = Mathf.Clamp01(speedScale);
				
				//--速度奇怪的動物
				float animalSpeed = animalAddSpeed + animals[type].speedAdd * speedScale;
				Define.animalMaker.ChallengeMakeAnimal(eventMake[current_EventMakeInfo].events[i].track, animals[type].animal, animalSpeed);
			}
		}
		
		// The wave ends when its timer runs out; the owed count resets to eventAnimalNum.
		if (eventMakeTimer <= 0)
		{//ts結束
			eventAnimalCount = levelCurves[current_RandMakeInfo].eventAnimalNum;//reset
			eventMaking = false;
		}
		else
		{
			eventMakeTimer -= Define.deltaTime;
		}
		
		#endregion
		#endregion
		
		return true;
	}
	
	/// <summary>
	/// Returns null when the live animal count has reached animalMaxNum or no animal type is
	/// unlocked yet.
	/// </summary>
	public Animal GetRandAnimal(out float in_AnimalSpeed)
	{//取得隨機動物 動物速度（時速）輸出出來
		in_AnimalSpeed = 0;
		
		if (levelCurves[current_RandMakeInfo].animalMaxNum <= Define.animalCount_liveCount)
		{
			return null;
		}
		
		if (animalBank.Count <= 0)
		{
			for (int i = 0; i < animals.Length; i++)
			{
				if (animals[i].makeStartPos <= Define.challengeDistace)//距離＞makepos
				{
					for (int j = 0; j < animals[i].makeAmount; j++)
					{//Makeamount -> How many time for create animal
						animalBank.Add(i);
					}
				}
			}
		}
		
		#region Handle
		if (animalBank.Count > 0)
		{
			int rand = UnityEngine.Random.Range(0, animalBank.Count);//出來的隨機號碼
			int type = (int)animalBank[rand];
			animalBank.RemoveAt(rand);
			// Each regular animal counts down toward the next event wave in MakeEventAnimal.
			eventAnimalCount--;
			
			float speedScale = 0;
			if (animals[type].speedEndPos == 0)
			{
				speedScale = 1;
			}
			else
			{
				speedScale = (Define.challengeDistace - animals[type].speedStartPos) / (animals[type].speedEndPos - animals[type].speedStartPos);
			}
			speedScale = Mathf.Clamp01(speedScale);
			// Same speed ramp as event animals, added to animalAddSpeed.
			in_AnimalSpeed = animalAddSpeed + animals[type].speedAdd * speedScale;
			
			return animals[type].animal;
		}
		#endregion
		return null;
	}
}
