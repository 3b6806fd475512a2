/*
 * Controls one stage's lifecycle through the shared static Define state. Awake registers this
 * object and resets Define; Start sets lives, arrows, thunderbolt, audio and GUI scaling, then
 * launches the State_Start intro coroutine, except in Collection. Each frame in ePlay, Update
 * advances the stage timer, turns the wall as lives drop, and tests the win/lose rule for the
 * current GameType before starting State_Success or State_Fail. State_Success turns the result
 * into stars and a score and saves them through SaveManager. State_Fail settles coins and, in
 * Challenge, plays a bonus scroll, reports a ranking score and waits for the OnRankingReport
 * callback.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StageManager : MonoBehaviour, HSPRanking.HSPReportRankingCB
{
	public GameType gameType;

	/// <summary>
	/// Star thresholds; the star count is how many entries are met, by arrowCount in Bowling or by
	/// whole seconds left in Apple. An empty array keeps the default rules.
	/// </summary>
	public int[] StarCalculateBank;

	/// <summary>
	/// Inspector life count; Challenge replaces it with Define.levelSkill[1]. It also seeds
	/// arrowCount.
	/// </summary>
	public int LifeNum = 3;
	public bool enableThunderbolt = true;
	public bool makePowerButton = true;
	
	public bool makeTreelog = true;
	/// <summary>
	/// Delay read by State_makeTreeLog; each caller sets it before starting that coroutine (3 s at
	/// stage start, 1 s on the last life, 0 from MakeTreeLog).
	/// </summary>
	float makeTreelogTime = 3.0f;
	public bool itemTutorial = false;
	public GameObject wall;
	/// <summary>
	/// Wall rotation captured in Start; every wall turn is composed onto it.
	/// </summary>
	Quaternion wallLocalRot;
	float wallRotTimer = 0.0f;
	/// <summary>
	/// Life count the wall last finished turning for; a mismatch with Define.LifeNum starts the
	/// turn animation.
	/// </summary>
	int slifeNum = 0;

	public bool appleModeAutoFire = true;
	
	public GameObject treeLog;
	
	public GUISkin mySkin;
	[NonSerialized]
	public Vector3 taretPos = Vector3.zero;
	
	[NonSerialized]
	public SpriteManager2 spriteManager;
	//================================================================
    Matrix4x4 guiMatrix;        
    //================================================================
	int soundFrame = 0;
	
	[NonSerialized]
	public int appleCount = 0;

	[NonSerialized]
	public int arrowCount = 0;
	[NonSerialized]
	public int arrowCountGui = 0;
	[NonSerialized]
	public float arrowTimer = 0;

	[NonSerialized]
	public string loadedLevelName;
	
	[NonSerialized]
	public bool craditGame = false;
	
	[NonSerialized]
	public bool challengeTotorialGame = false;
	
	/// <summary>
	/// Latch so the last-life log drop happens at most once per stage; separate from the inspector
	/// flag makeTreelog.
	/// </summary>
	bool makeTreeLog = false;
	
	[NonSerialized]
	public bool challengeTotorialGame_canShot = true;
	
	public GameObject buttonAudio;
	//================================================================
    Vector2 processPointSize;
    Vector2 processBarSize;	
	//================================================================
    int controlSensitivity = 10;    
    //================================================================     
	int pointValueforScale = 0;	
	/// <summary>
	/// Set to 1.4 whenever Define.pointValue changes, then decays but is clamped so it never drops
	/// below 1.0.
	/// </summary>
	float pointValueforScaleTimer  = 0.0f;	
	
	int drawCombo = 0;	
	/// <summary>
	/// Last score computed by State_Success, passed to ViewUpgrade.StageClear.
	/// </summary>
	int saveScore = 0;
	int stageNum = 0;	
	bool bOption = false;
	
	[NonSerialized]
	public bool bContinue = false;
    //================================================================ 
	void Awake()
	{
		// Awake runs before any Start, so other scripts can reach this manager through
		// Define.stageManager in their own Start.
		Define.stageManager = this;
		
		Define.gameType = gameType;

		Define.timeStop = false;
		
		Define.Reset();
		
		spriteManager = GetComponent<SpriteManager2>();
	}
	
	float controlSensitivityTimer = 0.0f;	
	//================================================================	
	////////////////////////////////////////////////////////////////////
	void Start()
	{
		////////////////////////////////////////////////////////////
		Define.challengeModeStart = false;
		////////////////////////////////////////////////////////////
		
		
		
		//===================================================================
		Define.thunderboltEnable = enableThunderbolt;
		//===================================================================
		
		Define.MaxLifeNum = LifeNum;
		
		if(Define.gameType == GameType.Challenge)
		{
			// Challenge lives come from the player's skill level rather than the inspector value,
			// and MaxLifeNum follows.
			LifeNum = Define.levelSkill[1];
			Define.MaxLifeNum = LifeNum;
		}
		////////////////////////////////////////////////////////////
		Define.LifeNum = Define.MaxLifeNum;
		//////////////////////////////////////////////////////
		Define.thunderbolt_useCountByStage = 0;
		//////////////////////////////////////////////////////
		controlSensitivity = (int)(Define.controlSensitivity * 10.0f);
		//////////////////////////////////////////////////////
		loadedLevelName = Application.loadedLevelName;
		//////////////////////////////////////////////////////
		if(GameObject.FindWithTag("BGM"))
		{
			// Removes any leftover "BGM"-tagged object before this stage's own audio source plays.
			GameObject.DestroyObject(GameObject.FindWithTag("BGM"));	
		}		
		
		if(audio && Define.audioEnable)
		{
			audio.Play();	
		}		
		//======================================================
		if(wall)
		{
			wallLocalRot = wall.transform.rotation;	
		}
		// Starting equal to LifeNum keeps the wall from animating at stage start.
		slifeNum = Define.LifeNum;		
		//======================================================
		arrowCount =LifeNum;
		arrowCountGui = LifeNum;
		//=======================================================================
        guiMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / Define.GUIReX, Screen.height / Define.GUIReY, 1.0f));
		//=======================================================================
		Define.HitGoodTimer = 0.0f;		
		Define.HitGreatTimer = 0.0f;		
		Define.HitPerfectTimer = 0.0f;
		//=======================================================================	
		if(Define.stageManager.gameType == GameType.Apple)
		{
			GameObject[] apples = GameObject.FindGameObjectsWithTag("Apple");
			// Apple mode succeeds in Update once this starting count of "Apple"-tagged objects
			// reaches zero.
			appleCount = apples.Length;
		}
		//=======================================================================	
		bOption = false;		
		
		// Both branches enable the thunderbolt, so in effect only Collection leaves it untouched.
		if(gameType != GameType.Collection && gameType != GameType.Challenge)
		{				
			if(Define.thunderbolt)
			{
				Define.thunderbolt.bEnable = true;				
			}					
		}
		else if(gameType == GameType.Challenge)
		{				
			if(Define.thunderbolt)
			{
				Define.thunderbolt.bEnable = true;
			}				
		}

		
			
	
		//=======================================================================	
		if(gameType ==  GameType.Collection)
		{
			// Collection skips the intro coroutine and never enters ePlay here, so Update's
			// win/lose checks do not run for it.
			Define.stageStage = StageState.eStart;
		}
		else
		{
			StartCoroutine("State_Start");
		}
	}
	
	void OnDestroy()
	{
		// Restores the global state the stage changed: disables the thunderbolt, puts
		// Time.timeScale back to 1 and clears stageStage to eNone.
		if(Define.thunderbolt)
		{
			Define.thunderbolt.bEnable = false;				
		}	
		
		Define.clearStage_ThreeStar = false;	
		
		Time.timeScale = 1;
		
		Define.stageStage = StageState.eNone;
	}

	//===================================================================
	void FixedUpdate()
	{
	}
	


	//////////////////////////////////////////////////////////////
	void Update()
	{
		
		// Decays at 3 per second within 0..1, so a full value fades in about 0.33 s.
		Define.HitGuiScaleTimer -= Define.deltaTime * 3.0f;
		Define.HitGuiScaleTimer = Mathf.Clamp01(Define.HitGuiScaleTimer);

		////////////////////////////////////////////////////////////
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			if(Input.GetKeyDown(KeyCode.S))
			{
				StartCoroutine("State_Success");
			}
			if(Input.GetKeyDown(KeyCode.F))
			{
				StartCoroutine("State_Fail");
			}
			if(Input.GetKeyDown(KeyCode.C))
			{
				SaveManager.DeleteAll();
			}
		}	
		//////////////////////////////////////////////////////////
		
		
		if(Application.platform == RuntimePlatform.Android ||
		Application.platform == RuntimePlatform.WindowsEditor ||
		Application.platform == RuntimePlatform.OSXEditor)
		{
			// Escape, the Android back button, toggles pause only between ePlay and eStop and is
			// ignored in other states.
			if(Input.GetKeyDown(KeyCode.Escape))
			{			
				if(Define.stageStage == StageState.ePlay)
				{
					ViewGameUI.instanse.Stop();
				}
				else if(Define.stageStage == StageState.eStop)
				{
					ViewGameUI.instanse.Continue();
				}
			}					
		}

				
		
		//===================================================================
		if(Define.stageStage == StageState.ePlay)	
		{	
			if(!Define.timeStop)
			{
				// Stage time is scaled by Define.stageSpeed and frozen while Define.timeStop is
				// set.
				Define.stageTimer += Define.deltaTime * Define.stageSpeed;			
				
				Define.challengeBoostTimer += Define.deltaTime;
			}
			
			// Outside Challenge, when no logs exist and the player is down to one life, a single
			// log drops after 1 s.
			if(Define.treeLogs.Count == 0 && makeTreelog 
			
			&& Define.gameType != GameType.Challenge
			
			&& makeTreeLog == false
			
			&& Define.LifeNum == 1)
			{
				makeTreeLog = true;
				makeTreelogTime = 1.0f;
				StartCoroutine("State_makeTreeLog");
			}			
			
			if(wall)
			{
				// Turn animation after a life loss: wait 0.5 s, then turn over 0.5 s from
				// 10°·(lost−1) to 10°·lost about Y. For example, with Max 3 and Life 1 the wall
				// turns from 10° to 20°.
				if(slifeNum != Define.LifeNum)
				{
					wallRotTimer += Define.deltaTime;
					
					if(wallRotTimer > 0.5f)
					{
						wall.transform.rotation = wallLocalRot * Quaternion.Euler(0.0f, 10.0f * (Define.MaxLifeNum - Define.LifeNum - 1 + Mathf.Lerp(0, 1, (wallRotTimer-0.5f)/0.5f )), 0.0f );	
					}
					
					if(wallRotTimer > 1f)
					{
						wall.transform.rotation = wallLocalRot * Quaternion.Euler(0.0f, 10.0f * (Define.MaxLifeNum - Define.LifeNum), 0.0f );	
						// Committing slifeNum ends the animation; the else branch resets the timer
						// on the next frame.
						slifeNum = Define.LifeNum;
					}
				}
				else
				{
					wallRotTimer = 0.0f;	
				}
			}
			
		}	
		//===================================================================
		if(Define.stageStage == StageState.ePlay && challengeTotorialGame == false)
		{
			arrowTimer -= Define.deltaTime;
			
			// No result is decided while the thunderbolt is firing.
			if(!Define.thunderbolt.bFire)
			{
				if(Define.stageManager.gameType == GameType.Normal)
				{
					// Success is tested first, so if time is up with no live animals and no lives
					// in the same frame, the stage counts as cleared.
					if(Define.stageTimer >= Define.stageTimeLength && Define.animalCount_live <= 0)
					{
						StartCoroutine("State_Success");
					}
					else if(Define.LifeNum <= 0)
					{
						StartCoroutine("State_Fail");
					}
				}
				else if(Define.stageManager.gameType == GameType.Apple)
				{
					// The time-out check comes first, so running out of time fails even if the
					// last apple falls in that frame.
					if(Define.stageTimer >= Define.stageTimeLength)
					{
						StartCoroutine("State_Fail");
					}
					else if(appleCount <= 0)
					{
						StartCoroutine("State_Success");
					}
				}
				else if(Define.stageManager.gameType == GameType.Bowling)
				{
					// Bowling clears once every animal is down and arrowTimer has dropped below 2.
					// It fails once the arrows are used up and arrowTimer is below 0. A credits
					// game never ends here.
					if( Define.animalCount_liveCount <= 0 && arrowTimer < 2)
					{
						if(craditGame == false)
						{
							StartCoroutine("State_Success");
						}
					}
					else if(LifeNum > 0 && arrowCount <= 0 
					&& arrowTimer < 0 && craditGame == false)
					{			
						StartCoroutine("State_Fail");
					}						
				}	
				else if(Define.stageManager.gameType == GameType.Challenge)
				{		
					if(Define.LifeNum <= 0)
					{	
						if(audio)
						{
							audio.Stop();	
						}
																
						StartCoroutine("State_Fail");
					}										
				}	
				else if(Define.stageManager.gameType == GameType.Boss)
				{
					if( Define.animalCount_live <= 0)
					{
						if(audio)
						{
							audio.Stop();	
						}
								
						StartCoroutine("State_Success");
					}
					else if(Define.LifeNum <= 0)
					{	
						if(audio)
						{
							audio.Stop();	
						}
							
						StartCoroutine("State_Fail");
					}									
				}
			}
		}
		
		pointValueforScaleTimer -= Define.deltaTime;
		// The clamp holds the timer at 1 or more; after a jump to 1.4 it settles back to 1 in 0.4
		// s.
		pointValueforScaleTimer = Mathf.Clamp(pointValueforScaleTimer, 1.0f, float.MaxValue);
		
		if(Define.pointValue != pointValueforScale)
		{
			pointValueforScale = Define.pointValue;
			
			pointValueforScaleTimer = 1.4f;
		}	
		
		//===================================================================
		//===================================================================	
		if(Define.HitPerfectTimer == 1)
		{
			// soundFrame allows at most one rating sound per frame.
			if(soundFrame != Time.frameCount && Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(Define.player.sound_perfect, Vector3.zero);
			}
			soundFrame = Time.frameCount;
			
			Define.HitGoodTimer = 0.0f;
			Define.HitGreatTimer = 0.0f;	
		}
		
		if(Define.HitGreatTimer == 1)
		{
			if(soundFrame != Time.frameCount && Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(Define.player.sound_great, Vector3.zero);
			}
			soundFrame = Time.frameCount;

			Define.HitGoodTimer = 0.0f;
			Define.HitPerfectTimer = 0.0f;	
		}
		
		if(Define.HitGoodTimer == 1)
		{
		
			if(soundFrame != Time.frameCount && Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(Define.player.sound_good, Vector3.zero);
			}
			soundFrame = Time.frameCount;
			
			Define.HitPerfectTimer = 0.0f;
			Define.HitGreatTimer = 0.0f;	
		}
		
		// At 1.5 per second, each rating stays visible for about 0.67 s.
		Define.HitPerfectTimer -= Define.deltaTime * 1.5f;
		Define.HitGreatTimer -= Define.deltaTime * 1.5f;
		Define.HitGoodTimer -= Define.deltaTime * 1.5f;	
		
		Define.HitPerfectTimer = Mathf.Clamp01(Define.HitPerfectTimer);
		Define.HitGreatTimer = Mathf.Clamp01(Define.HitGreatTimer);
		Define.HitGoodTimer = Mathf.Clamp01(Define.HitGoodTimer);	
	}
	
	IEnumerator State_Start()
	{			
		//===================================================================
		float timer = 0;
		//===================================================================	

		if(gameType == GameType.Challenge && Define.showChallengeRanking)
		{
			Define.showChallengeRanking = false;
			
			if(V3Manager.instanse.IsAccountAuthorized())
			{
				V3Manager.instanse.Show(V3ViewState.eRanking);
			
				ViewRanking.instanse.buttonClose.gameObject.SetActiveRecursively(false);
			}
			else
			{
				V3Manager.instanse.Show(V3ViewState.eUpgrade);
			}
			
			yield return null;
	
			ViewGameUI.instanse.ChallengeStart();
	
			while (true)
			{
				if(Define.challengeModeStart)
				{
					break;	
				}	
				
				yield return 0;	
			}	
	
			Define.challengeModeStart = false;
			
			if(Define.cloverMode)
			{
				// Clover mode spends one clover, saves it, and animates a clover flying from its
				// icon to the start button before fading.
				Define.cloverCount--;
				
		
				SaveManager.SetInt("Clover", Define.cloverCount);
				V3Manager.instanse.CloverStateUpdata();			
				
	//==========================================================================
				timer = 0.0f;
				V3Manager.instanse.cloverEffect.gameObject.SetActiveRecursively(true);
				V3Manager.instanse.cloverEffect.SetColor(Color.white );
				V3Manager.instanse.cloverEffect.transform.localScale = Vector3.one;
				
				// Icon index is capped at 4: a count of 7 uses icon 4, a count of 2 uses icon 2.
				int index_pos = 4; if(Define.cloverCount < 5){index_pos = Define.cloverCount;}
				
				Vector3 cloverS = V3Manager.instanse.clover_Icon[index_pos].transform.position + new Vector3(0, 0, -10);
				Vector3 cloverE = ViewGameUI.instanse.buttonStart.transform.position + new Vector3(0, 0, -10);
				
				while(true)
				{
					timer += Define.deltaTimeNoScale;

					// Eased flight; the clamp saturates at timer 0.5, which is also when the loop
					// exits.
					V3Manager.instanse.cloverEffect.transform.position = 
					Vector3.Lerp(cloverS, cloverE, Mathf.Sin(Mathf.Clamp01(timer * 2.0f) * Define.PI90));
					
					if(timer > 0.5f)
					{
						break;	
					}
					 
					yield return 0;			
				}

				timer = 0;	
				while(true)
				{
						// Over about 0.33 s unscaled, the scale grows from 1 to 2 while alpha
						// falls from 1 to 0.
						timer += Define.deltaTimeNoScale * 3.0f;
				
						if(timer > 1)
						{
							break;	
						}
				
						V3Manager.instanse.cloverEffect.transform.localScale = Vector3.one * (1.0f + timer);
						 														
						V3Manager.instanse.cloverEffect.SetColor(new Color(1,1,1,1.0f - timer));															
						yield return 0;		
				}	
				
				//====================================================
				if(Define.audioEnable)
				{
					AudioSource.PlayClipAtPoint(V3Manager.instanse.audioClover, Vector3.zero);
				}	
				//====================================================				
				V3Manager.instanse.cloverEffect.gameObject.SetActiveRecursively(false);
			}
		
			V3Manager.instanse.StateUpdata();
		
			V3Manager.instanse.HideAll();	
		}
		
		//===================================================================	
		Define.stageStage = StageState.eStart;	

		// Intro: eStart, a 0.5 s pause, the title for 1.2 s of unscaled time, then ePlay.
		yield return new WaitForSeconds(0.5f);
		//===================================================================

		string text = string.Empty;		
		
		if(Define.systemLanguage == SystemLanguage.Japanese )	
		{
			// Displayed stage number is stageIndex + 1 + bookIndex·12, e.g. book 1 with index 3
			// shows 16. Mode titles replace it, and the tutorial title overrides everything.
			text = "[#F5BF04]ステージ [#FFFFFF]" + (Define.stageIndex + 1 + (Define.bookIndex) * 12).ToString();
						
			if(gameType == GameType.Boss)
			{
				text += "\nボスをたおせ！";
			}
			else if(gameType == GameType.Bowling && craditGame)
			{
				text = "Staff Credits";	
			}	
			else if(gameType == GameType.Bowling)
			{
				text += "\nパタポコしろ!";	
			}
			else if(gameType == GameType.Apple)
			{
				text += "\nりんごはやうち！";
			}
			else if(gameType == GameType.Challenge)
			{	
				text = "[#F5BF04]パタポコチャレンジ";	
			}
			else if(gameType == GameType.Collection)
			{	
				text = "[#F5BF04]パタポココレクション";	
			}
			else if(gameType == GameType.Normal)
			{
				text += "\n壁をまもれ！";
			}
			
			

			if(challengeTotorialGame)
			{
				text = "[#F5BF04]パタポコチャレンジ";	
			}
		}
		else
		{
			text = "[#F5BF04]Stage [#FFFFFF]" + (Define.stageIndex + 1 + (Define.bookIndex) * 12).ToString();
			
			if(gameType == GameType.Boss)
			{	
				text += "\nBoss Tibbar";			
			}
			else if(gameType == GameType.Bowling && craditGame)
			{
				text = "Staff Credits";	
			}	
			else if(gameType == GameType.Bowling)
			{	
				text += "\nDown Them All";					
			}
			else if(gameType == GameType.Apple)
			{
				text += "\nQuick Quick Quick";	
			}
			else if(gameType == GameType.Challenge)
			{	
				text = "[#F5BF04]CHALLENGE MODE";	
			}
			else if(gameType == GameType.Collection)
			{	
				text = "[#F5BF04]COLLECTION MODE";	
			}
			
			if(challengeTotorialGame)
			{
				text = "[#F5BF04]CHALLENGE MODE";	
			}
		}
		
		ViewGameUI.instanse.StageStart(text);	
	//==========================================================================
		timer = 0;
		while(true)
		{
				timer += Define.deltaTimeNoScale;				
				if(timer > 1.2f)
				{
					break;	
				}
				
				yield return 0;
		}		
	//==========================================================================			
		ViewGameUI.instanse.StageStartHide();

		// Entering ePlay turns on Update's timer and win/lose checks; the first log then falls
		// after 3 s.
		Define.stageStage = StageState.ePlay;

		if(makeTreelog && Define.gameType != GameType.Challenge)
		{
			makeTreelogTime = 3.0f;
			StartCoroutine("State_makeTreeLog");
		}

	}
	
	bool bOnRankingReport = false;
	
	#region implenebt
    public void OnRankingReport(HSPResult result)
    {
		Debug.Log("xxxxxxxxxxxxxHSPReportRankingCB_evvetia xxxxxxxxxx" + result.IsSuccess() );
		
		// Only records that the report finished; the result is logged and not otherwise used, so
		// State_Fail moves on either way.
		bOnRankingReport = true;	
    }
    #endregion

	IEnumerator State_Fail()
	{
		Define.stageStage = StageState.eFail;	

		// With updateScore off no report is sent, so the flag starts true and the wait loop does
		// not block on it.
		bOnRankingReport = !Define.updateScore;
		
		ViewGameUI.instanse.StateUpdate();
		
		if(Define.audioEnable)
		{
			AudioSource.PlayClipAtPoint(Define.player.sound_resultF, Vector3.zero);
		}
		
		Define.coinBonusCount = 0;

		Define.coinAllCount += Define.coinCount;
		
		if(Define.gameType == GameType.Challenge)
		{
			if(Define.coinCount>0 && Define.medalCount > 0)
			{
				// Challenge bonus is ceil(coinCount · medalCount / 100), e.g. 37 coins and 15
				// medals give ceil(5.55) = 6.
				Define.coinBonusCount = Mathf.CeilToInt(Define.coinCount * (Define.medalCount / 100.0f) );				
			}
			
			Define.coinAllCount += Define.coinBonusCount;
		}

		SaveManager.SetInt("Coin", Define.coinAllCount);
		V3Manager.instanse.StateUpdata();
		
		if(Define.gameType == GameType.Challenge)
		{
			string text = string.Empty;		
			if(Define.systemLanguage == SystemLanguage.Japanese )	
			{
				text = "[#F5BF04]ゲーム オーバー";				
			}
			else
			{
				text = "[#F5BF04]GAME OVER";	
			}
			
			text += "\n[#FFFFFF]" + ViewGameUI.toString_Distance(Define.challengeDistace);
			//=====================================================
			Animal[] animals = FindObjectsOfType(typeof(Animal)) as Animal[];
	
			// Clears every Animal before the GAME OVER banner.
			foreach (Animal animal in animals)
			{
				GameObject.DestroyObject(animal.gameObject);
			}
			//=====================================================
			
			ViewGameUI.instanse.StageStart(text);
			
			yield return new WaitForSeconds(1.5f);
			
			text = "[#FF4200]BONUS";
			
			ViewGameUI.instanse.StageStart(text);
			
			// Particle count scales with boost power: 20·boostPower/100, so boostPower 50 gives
			// 10.
			Define.screenParticleEffect.StageClear((int)(20.0f * Define.boostPower/100.0f));
			
			if(Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(Define.challengeManager.soundBoostStartMax, Vector3.zero);
			}
			
			
			//////////////////////////////////////////////////////////////////////////////
			float bonusL = V3Manager.instanse.challengeBounsStart + (V3Manager.instanse.challengeBounsRatio * Define.level / 100.0f) * Define.challengeDistace;
			//////////////////////////////////////////////////////////////////////////////
						

			Define.challengeBonusDistace = bonusL;
			
			float saveLen = bonusL;
			while(true)
			{				
				// Scroll speed follows sin(remaining/total·π) times level (clamped to 1..100),
				// clamped to 1..30 units/s. The floor of 1 gets it moving when the sine starts at
				// 0; at level 10 midway it runs at 10 units/s.
				float deltaLen = Define.deltaTime * Mathf.Clamp(Mathf.Sin(bonusL / saveLen * Mathf.PI) * Mathf.Clamp((float)Define.level, 1.0f, 100.0f), 1.0f, 30.0f);
				
				bonusL -= deltaLen;
				
				if(bonusL <= 0)
				{					
					deltaLen = bonusL;
					bonusL = 0;
					
					Define.ChallengeScroll(deltaLen);
					
					break;		
				}
				
				Define.ChallengeScroll(deltaLen);
				
				ViewGameUI.instanse.textStageStart.Text = text + "\n[#FFFFFF]" + ViewGameUI.toString_Distance(Define.challengeBonusDistace - bonusL);
						
				yield return 0;		
		 	}	

			// Truncates to one decimal, e.g. 123.47 becomes 123.4.
			Define.challengeDistace = (int)(Define.challengeDistace * 10.0f) / 10.0f;
			Define.challengeBestDistace = (int)(Define.challengeBestDistace * 10.0f) / 10.0f;
			
			bool showRankingChange = false;
			if(Define.challengeBestUp)
			{
				SaveManager.SetFloat("ChallengeBestDistace", Define.challengeDistace);
			}	
			/////////////////////////////////////////////////////
			if(Define.bHspLoginSuccess && V3Manager.sMyProfile != null)
			{
				ViewRankingUp.instanse.gradeOld = ViewRanking.instanse.sMyScore.grade;

				// The ranking score is distance·10. When the ranking is loaded with a grade above
				// 0, a score is reported only if it beats the stored one; otherwise it is reported
				// unconditionally.
				if(ViewRanking.instanse.loadedRanking && ViewRanking.instanse.sMyScore.grade > 0)
				{
					if(ViewRanking.instanse.sMyScore.score < Define.challengeDistace * 10.0f)
					{
						Debug.Log("____ReportRankingScore 11 " + Define.challengeDistace);
						
						if(Define.updateScore)HSPRanking.ReportRankingScore(Define.challengeDistace * 10.0f, 1, string.Empty, this);
						
						showRankingChange = true;
					}
				}
				else
				{
					Debug.Log("____ReportRankingScore 22 " + Define.challengeDistace);
					if(Define.updateScore)HSPRanking.ReportRankingScore(Define.challengeDistace * 10.0f, 1, string.Empty, this);
						
					showRankingChange = true;
				}
			}

			Define.timeStop = true;
			
			yield return new WaitForSeconds(0.5f);
			
			ViewGameUI.instanse.StageStartHide();
			
			// Shows a popup, reloads the ranking, then polls every 0.5 s until both the report
			// callback and the reload have arrived.
			if(showRankingChange && Define.synRanking)
			{
				V3Manager.instanse.ShowLoadPoppup();
				
				
				yield return new WaitForSeconds(0.5f);
				ViewRanking.instanse.loadedRanking = false;
				ViewRanking.instanse.LoadRanking();
				
				yield return new WaitForSeconds(1.0f);
				
				while(true)
				{
					if(bOnRankingReport && ViewRanking.instanse.loadedRanking)
					{
						break;		
					}
					
					yield return new WaitForSeconds(0.5f);
				}
				
				V3Manager.instanse.HideLoadPoppup();	
			}
		}
		
		// Every failure path ends on the upgrade view; Challenge also gets its end summary.
		V3Manager.instanse.Show(V3ViewState.eUpgrade);

		if(Define.gameType == GameType.Challenge)
		{
			
			ViewUpgrade.instanse.ChallengeEnd();	
		}
		
		yield return 0;
	}
	
	IEnumerator State_Success()
	{
		Define.gameStop = true;

		Define.stageStage = StageState.eSuccess;	

		if(Define.gameType != GameType.Challenge && Define.gameType != GameType.Collection)
		{
			// Clearing the 12th stage marks the book finished (2) and, for books below 5, unlocks
			// the next book if it was locked (-1).
			if(Define.stageIndex + 1 >= 12)
			{
				Define.saveBookState[Define.bookIndex] = 2;
				
				SaveManager.SetInt("BookState" + Define.bookIndex, Define.saveBookState[Define.bookIndex]);
				
				if(Define.bookIndex < 5)
				{
					if(Define.saveBookState[Define.bookIndex+1]  == -1)
					{
						Define.saveBookState[Define.bookIndex+1] = 0;
						SaveManager.SetInt("BookState" + (Define.bookIndex+1), Define.saveBookState[Define.bookIndex+1] );
					}
				}
			}
		}
		
	
		if(gameType == GameType.Collection)
		{
		
			// Collection parks here for good, so nothing is scored or saved.
			while(true)
			{
				yield return 0;	
			}
		}
			
		yield return 0;	
		
		// Default stars equal the remaining lives.
		int getStarNum = Define.LifeNum;
		
		if(gameType == GameType.Bowling)
		{
			getStarNum = 3;
			
			if(StarCalculateBank.Length > 0)
			{
				getStarNum = 0;
				for(int i = 0; i < StarCalculateBank.Length; i++)
				{
					// With bank {1,2,3} and 2 arrows left, two thresholds are met, giving 2 stars;
					// any thunderbolt use then caps the result at 1.
					if(arrowCount >= StarCalculateBank[i])
					{
						getStarNum++;	
					}
				}					
			}

			if(Define.thunderbolt_useCountByStage > 0)
			{
				getStarNum = 1;
			}	
		}
		else if(gameType == GameType.Apple)
		{
			
			// Whole seconds left; by default 1 or less gives 1 star, 2 gives 2, more gives 3.
			int t = (int)Define.stageTimeLength - (int)Define.stageTimer;
			
			if(t <= 1)
			{
				getStarNum = 1;	
			}
			else if(t <= 2)
			{
				getStarNum = 2;	
			}
			else getStarNum = 3;
			
			if(StarCalculateBank.Length > 0)
			{
				getStarNum = 0;
				for(int i = 0; i < StarCalculateBank.Length; i++)
				{
					if(t >= StarCalculateBank[i])
					{
						getStarNum++;	
					}
				}				
			}
			
			if(Define.thunderbolt_useCountByStage > 0)
			{
				getStarNum = 1;
			}	
		}

	//=================================================================================
		int index = Define.stageIndex;

		int oldScore = Define.saveStageScore[Define.bookIndex, index];
		//=================================================================================	
		saveScore = 0;
		index = Mathf.Clamp(index, 0, 12);
		if(gameType != GameType.Challenge && gameType != GameType.Collection)
		{	
			// Score is points + 1000 per star, e.g. 2450 points with 2 stars gives 4450; it is
			// saved only when higher than the stored score.
			saveScore = Define.pointValue + getStarNum * 1000;
			
			if(saveScore > oldScore)
			{
				SaveManager.SetInt("StageScore" + Define.bookIndex + "_" + index, saveScore);	
				
				Define.saveStageScore[Define.bookIndex, index] = saveScore;
			}
		}
		
		
//===================================================================
//	ステージ スター
//===================================================================	
	
		if(Define.saveStageState[Define.bookIndex, index] < getStarNum)
		{
			SaveManager.SetInt("StageState" + Define.bookIndex + "_" + index, getStarNum);	
			
			Define.saveStageState[Define.bookIndex, index] = getStarNum;
		}
		
		if(11 > index)
		{
			// Unlocks the next stage in this book if it is still locked (-1).
			if(Define.saveStageState[Define.bookIndex, index+1] == -1)
			{
				SaveManager.SetInt("StageState" + Define.bookIndex + "_" + (index + 1), 0);	
			
				Define.saveStageState[Define.bookIndex, index+1] = 0;
			}
		}
		
//===================================================================
		if(gameType == GameType.Boss)
		{
			// Boss stages hold 3 s before the result screen.
			yield return new WaitForSeconds(3.0f);
		}
		
		V3Manager.instanse.Show(V3ViewState.eUpgrade);
		

		ViewUpgrade.instanse.StageClear(saveScore, getStarNum);		
	}

	/// <summary>
	/// Sets only the state, without the coroutine, so nothing is scored or saved; Update's checks
	/// stop because the state leaves ePlay.
	/// </summary>
	public void StartStateSuccess()
	{
		Define.gameStop = true;

		Define.stageStage = StageState.eSuccess;	
	}
	
	public void StartStateFail()
	{
		Define.stageStage = StageState.eFail;	
	}
	
	/// <summary>
	/// Drops a log immediately; unlike the last-life drop, it does not set the makeTreeLog latch.
	/// </summary>
	public void MakeTreeLog()
	{
		makeTreelogTime = 0;
		StartCoroutine("State_makeTreeLog");
	}
	
	IEnumerator State_makeTreeLog()
	{
		yield return new WaitForSeconds(makeTreelogTime);
		
		Vector3 targetPos = new Vector3(Define.challengeDistace, 5.8f, 5.7f);
		
		// Spawned at x = challengeDistace; the loop below eases it down from 5 units above.
		GameObject obj = Instantiate(treeLog, targetPos, Quaternion.Euler(0,90,0) ) as GameObject;
		
		float timer = 0;	
		
		while(true)
		{

			obj.transform.position =  Vector3.Lerp(new Vector3(0, 5, 0) + targetPos, targetPos, Mathf.Sin(timer) );	
			
			
			// The timer grows by 2 per second and stops at π/2, so the drop takes about 0.79 s
			// with sine ease-out.
			timer += Define.deltaTime * 2.0f;
					
			if(timer > Mathf.PI * 0.5f)
			{
				obj.transform.position = targetPos;
				break;	
			}			

			yield return 0;	
		}	
		
	}
}
