/*
 * Drives the in-game HUD and the pause, fail and challenge-start menus of a Unity scene by polling
 * static state in Define every frame. Awake publishes the static instance and a screen-aspect
 * scale; Start positions widgets, binds button handlers by name, applies Japanese labels and hides
 * everything. Update switches on Define.stageStage and compares it with beforeStage, so show/hide
 * work runs only on the first frame of a new state. Per-frame effects such as the combo popup, hit
 * rating, rocket gauge and score stretch run every frame. Button handlers write back into Define
 * and ask V3Manager to show a view or instantiate the loading object for the scene named in
 * Define.stageLoading_Name.
 */
using UnityEngine;
using System.Collections;

// ゲーム中のUIを管理
public class ViewGameUI : MonoBehaviour {
	// 描画用スプライトマネージャ
	public SpriteManager2 sm;

	// UI_Button
	public UIButton buttonStop;
	
		// おかね
		public PackedSprite buttonCoin ;
		public SpriteText textCoinNumber;
		/// <summary>
		/// Offset of the coin icon. Only x is recomputed, when the coin count changes, so the icon
		/// stays left of the number text.
		/// </summary>
		Vector3	coinPos ;
	
		// サンダーボルト
		public UIButton buttonThunder;
		public SpriteText textThunderNumber;

		// ポーズ
		public UIButton buttonContinue;
		public SpriteText	textContinue;
		public UIButton buttonBack;
		public SpriteText	textBack;
		public UIButton	buttonRestart;
		public SpriteText	textRestart;
		public UIButton	buttonHelp;
		public SpriteText	textHelp;
		public UIButton	buttonOption;
		public SpriteText	textOption;
		public UIButton	buttonRanking;
		public SpriteText	textRanking;

		public UIButton	buttonNextStage;
		public SpriteText textNextStage;

		public UIButton	buttonStart;
		public SpriteText	textStart ;

		public UIButton	buttonRestartFail;
		public SpriteText	textRestartFail;

		// ステージスタート
		public SpriteText	textStageStart;

		// ポイント文字
		public SpriteText textScoreNumber;
		public SpriteText textDistanceNumber;
		public SpriteText textBestDistanceNumber;
		/// <summary>
		/// Last best distance written to its label. Start resets it to 0, so the label is rebuilt
		/// whenever Define.challengeBestDistace differs.
		/// </summary>
		float distanceBestNumber ;
		/// <summary>
		/// Set in Awake. HideAll reaches friend_back through it, so Awake must run before any
		/// HideAll call.
		/// </summary>
		public static	ViewGameUI instanse = null ;
		[System.NonSerialized]
		public	float	GuiScale ;
		void	Awake()
		{
			instanse = this  ;
			// Example: a 960x640 screen gives 1.5/1.5 = 1 and GuiStartX 480. A 1136x640 screen
			// gives about 1.183 and GuiStartX about 568. Edge-anchored widgets use ±GuiStartX, or
			// ±480*GuiScale.
			GuiScale		=	(Define.screenWidth/Define.screenHeight)/1.5f ;
			Define.GuiStartX	=	(480.0f)*GuiScale ;
		}
		// サンダーボルトボタン処理	
		private void DelegateButtonThunder(IUIObject obj)
		{
			// プレイ中のみ有効
			if ( Define.stageStage == StageState.ePlay && !Define.flyArrow && !Define.gameStop ) {
				// This only raises the flag. Start clears it, and it is not cleared here. The
				// press is ignored unless play is running, no arrow is flying and the game is not
				// stopped.
				Define.thunderboltButtonPush = true;
				
			}	
			return ;
		}
		// パワーゲージボタン
		public UIStateToggleBtn buttonPower ;
		// パワーゲージ
		public UIProgressBar gaugePower ;


		public SpriteText textHitState;
		
		// コンボゲージ
		public SpriteText textCombo;
		
		// 修行ゲージ
		public UIProgressBar	gaugeRocket ;
		
	// 体力、時間
	public PackedSprite iconHeart;
	public SpriteText	textHeart;
	/// <summary>
	/// -1 never matches a real count, so the first comparison always rewrites the label.
	/// </summary>
	int	heartCount = -1 ;

	public SpriteText textAppleTimer ;
	/// <summary>
	/// -1 forces the first Apple timer frame to write the text.
	/// </summary>
	int	appleTime = -1 ;
	
	public UIProgressBar gaugeBoss ;
	
	// 進行ゲージ
	public PackedSprite timeline;
	public PackedSprite timelineRabbit ;
	/// <summary>
	/// Last 0/1 animation frame of the rabbit. StateUpdate moves the rabbit only when this flips.
	/// </summary>
	int	rabbitFrame ;

	public PackedSprite friend_back;
	public SimpleSprite friend_photo;
	public SimpleSprite friend_name;
	public SpriteText friend_score;
	public long friend_Id_forData = -1L ;

	public SpriteText textPause;

	public PackedSprite flyCherry;
	public PackedSprite flyStar;

	/// <summary>
	/// Whether the coin/score group is currently shown. It is toggled only on transitions, so
	/// SetActiveRecursively is not called every frame.
	/// </summary>
	bool	bShow ;
	/// <summary>
	/// Vertical stretch of the score and distance labels. It jumps to 1.4 when Define.pointValue
	/// changes and decays to a floor of 1.0.
	/// </summary>
	float	pointValueforScaleTimer ;
	int		pointValueforScale ;
	/// <summary>
	/// Same stretch for the coin label. It is raised only when the coin count changes to a positive
	/// value.
	/// </summary>
	float	cherryValueforScaleTimer = 1.0f ;

	/// <summary>
	/// The three rating flags latch so text and colour are set once when a rating appears, not
	/// every frame.
	/// </summary>
	bool	bHitState_Good ;
	bool	bHitState_Great ;
	bool	bHitState_Petfect ;
	Color	hitColor = Color.white ;

	/// <summary>
	/// Whether textCombo is currently active, so activation is toggled only on change.
	/// </summary>
	bool	bCombo ;
	int		drawCombo ;
	/// <summary>
	/// Last kill count seen. A change starts a new combo popup.
	/// </summary>
	int		killNum ;
	/// <summary>
	/// Popup clock from 1 down to 0, at half of deltaTime, so a popup lasts about 2 seconds.
	/// </summary>
	float	killTimer ;

	/// <summary>
	/// Drives the rocket gauge's rise while boost is full. It resets to 0 whenever boost is not
	/// full.
	/// </summary>
	float	autoRocketTimer ;
	bool	boostByAuto ;
	/// <summary>
	/// Resting position of the rocket gauge, and the start point of its rise.
	/// </summary>
	Vector3	rocketPos = Vector3.zero ;

	/// <summary>
	/// The -1 sentinels here make the first visible frame write every label.
	/// </summary>
	int		coinNumber = -1 ;
	int		thunderNumber = -1 ;
	int		scoreNumber = -1 ;
	float	distanceNumber = -1.0f ;
	Color	bestColor = new Color( 245.0f/255.0f, 191.0f/255.0f, 4.0f/255.0f ) ;
	
	void	Start()
	{
		// Any non-zero best distance therefore differs on the first visible frame and fills the
		// label.
		distanceBestNumber = 0.0f ;

		// おかねUI
		textCoinNumber.transform.localPosition		= new Vector3( Define.GuiStartX-20.0f, 280.0f, 3 );
		// A render queue above the default geometry queue (2000) draws these labels after
		// lower-queue objects.
		textCoinNumber.renderer.material.renderQueue			=	2060 ;

		coinPos							= new Vector3( 0.0f, 0.0f, 3 );
		
		Define.thunderboltButtonPush			= false ;

		// Thunder fires on a tap, through the value-changed delegate.
		buttonThunder.SetValueChangedDelegate( DelegateButtonThunder );
		buttonThunder.whenToInvoke		=	POINTER_INFO.INPUT_EVENT.TAP ;
		buttonThunder.transform.localPosition	= new Vector3( Define.GuiStartX-55.0f, 160.0f, 3 ); 
		textThunderNumber.renderer.material.renderQueue	=	2060 ;

		buttonStop.transform.localPosition			= new Vector3( -Define.GuiStartX+50.0f, 270.0f, 3 );

		buttonPower.transform.localPosition		= new Vector3( Define.GuiStartX-60.0f, -310.0f, 3 );
		buttonRanking.transform.localPosition		= new Vector3( -480.0f*GuiScale+110.0f, -260.0f, -13 );
		
		rocketPos								= new Vector3(10.0f, -188.0f, 3);
		
		gaugeRocket.transform.localPosition			= rocketPos ;

		// Coin and thunder stay hidden until Update's bShow branch first shows them.
		textCoinNumber.gameObject.SetActiveRecursively( false );
		buttonThunder.gameObject.SetActiveRecursively( false );


		// These strings match handler method names in this class, so renaming a handler means
		// changing its string here too.
		Define.SetButtonAction( ref buttonContinue, this, "Continue" );
		Define.SetButtonAction( ref buttonBack, this, "Back" );
		Define.SetButtonAction( ref buttonRestart, this, "Restart" );
		Define.SetButtonAction( ref buttonHelp, this, "Help" );
		Define.SetButtonAction( ref buttonOption, this, "Option" );
		Define.SetButtonAction( ref buttonRanking, this, "Ranking" );
		Define.SetButtonAction( ref buttonNextStage, this, "NextStage" );


		Define.SetButtonAction( ref buttonRestartFail, this, "RestartFail" );
		Define.SetButtonAction( ref buttonStop, this, "Stop" );

		Define.SetButtonAction( ref buttonStart, this, "GameStart" );
		
		
		textHeart.renderer.material.renderQueue			=	2060 ;
		
		textAppleTimer.renderer.material.renderQueue	=	2060 ;
		
		textCombo.renderer.material.renderQueue			=	2060 ;

		textScoreNumber.renderer.material.renderQueue			=	2060 ;
		textDistanceNumber.renderer.material.renderQueue		=	2060 ;
		textBestDistanceNumber.renderer.material.renderQueue	=	2060 ;

		// パワーボタン
		buttonPower.SetInputDelegate(Power_InputDelegate_);
		// Queue 3091 is above the transparent queue (3000), so these labels draw after anything in
		// lower queues.
		textRestartFail.renderer.material.renderQueue	=	3091 ;
		textBack.renderer.material.renderQueue	=	3091 ;
		textOption.renderer.material.renderQueue	=	3091 ;
		textStart.renderer.material.renderQueue	=	3091 ;
		// Only Japanese replaces the label text. Other languages keep the text set in the scene,
		// and some Japanese strings get a smaller character size to fit.
		if ( Define.systemLanguage == SystemLanguage.Japanese ) {
			textContinue.Text	= "つづく" ;
			textBack.Text		= "バック" ;
			textRestart.Text	=	"やりなおし";
			textRestartFail.SetCharacterSize(45);
			textRestartFail.Text	=	"やりなおし";
			textHelp.Text		= "ヘルプ" ;
			textOption.Text		= "せってい" ;
			textRanking.Text		= "ランキング" ;
			textNextStage.Text		= "次の\nステージ" ;
			textNextStage.SetCharacterSize( 50 );
			
			textStart.Text			= "スタート" ;
			textStart.SetCharacterSize( 55 );
		}

		
		// Everything starts hidden. Update, ChallengeStart and StageStart later show only what
		// each state needs.
		buttonContinue.gameObject.SetActiveRecursively(false);
		buttonBack.gameObject.SetActiveRecursively(false);
		buttonRestart.gameObject.SetActiveRecursively(false);
		buttonHelp.gameObject.SetActiveRecursively(false);
		buttonOption.gameObject.SetActiveRecursively(false);
		buttonRanking.gameObject.SetActiveRecursively(false);
		buttonNextStage.gameObject.SetActiveRecursively(false);
		buttonRestartFail.gameObject.SetActiveRecursively(false);
		buttonStop.gameObject.SetActiveRecursively(false);
		buttonStart.gameObject.SetActiveRecursively(false);
		
		textStageStart.gameObject.SetActiveRecursively(false);
		textScoreNumber.gameObject.SetActiveRecursively(false);
		textDistanceNumber.gameObject.SetActiveRecursively(false);
		textBestDistanceNumber.gameObject.SetActiveRecursively(false);
		buttonPower.gameObject.SetActiveRecursively(false);
		gaugePower.gameObject.SetActiveRecursively(false);
		textCombo.gameObject.SetActiveRecursively(false);
		textHitState.gameObject.SetActiveRecursively(false);
		gaugeRocket.gameObject.SetActiveRecursively(false);
		
		textHeart.gameObject.SetActiveRecursively(false);
		textAppleTimer.gameObject.SetActiveRecursively(false);
		
		gaugeBoss.gameObject.SetActiveRecursively(false);

		timeline.gameObject.SetActiveRecursively(false);
		// Same start point as the Lerp in StateUpdate, so the rabbit begins at the left end of the
		// timeline.
		timelineRabbit.transform.localPosition = new Vector3(27.0f, -3.0f, 0.0f);
		textPause.gameObject.SetActiveRecursively(false);

		friend_back.gameObject.SetActiveRecursively(false);

		flyCherry.gameObject.SetActiveRecursively(false);
		flyStar.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Shows the challenge pre-game buttons: Back and Option down the left edge, Start at the
	/// bottom right. With GuiScale 1 their x is -370 and 370, and z -33 puts them in front of the z
	/// -13 menus.
	/// </summary>
	public void ChallengeStart()
	{
		buttonBack.gameObject.SetActiveRecursively(true);
		buttonOption.gameObject.SetActiveRecursively(true);
		buttonStart.gameObject.SetActiveRecursively(true);

		buttonBack.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 260.0f, -33.0f );
		buttonOption.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 180.0f, -33.0f );
		buttonStart.transform.position = new Vector3(480.0f*GuiScale-110.0f, -260.0f, -33.0f );
	}

	
	/// <summary>
	/// Unity calls this after a scene loads. It clears the stage-start text and everything HideAll
	/// covers.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		textStageStart.gameObject.SetActiveRecursively(false);
		HideAll();
	}

	// すべて非表示にする
	public void HideAll()
	{
		// Coin, thunder and stage-start widgets are not touched here. The bShow logic in Update
		// and the StageStart methods handle them.
		buttonContinue.gameObject.SetActiveRecursively(false);
		buttonBack.gameObject.SetActiveRecursively(false);
		buttonRestart.gameObject.SetActiveRecursively(false);
		buttonHelp.gameObject.SetActiveRecursively(false);
		buttonOption.gameObject.SetActiveRecursively(false);
		buttonRanking.gameObject.SetActiveRecursively(false);
		buttonNextStage.gameObject.SetActiveRecursively(false);
		buttonRestartFail.gameObject.SetActiveRecursively(false);
		buttonStop.gameObject.SetActiveRecursively(false);

		ViewSlot.instanse.Hide() ;
		
		buttonPower.gameObject.SetActiveRecursively(false);
		gaugePower.gameObject.SetActiveRecursively(false);
		
		textHitState.gameObject.SetActiveRecursively(false);
		textCombo.gameObject.SetActiveRecursively(false);

		textAppleTimer.gameObject.SetActiveRecursively(false);
		
		gaugeBoss.gameObject.SetActiveRecursively(false);
		gaugeRocket.gameObject.SetActiveRecursively(false);
		
		timeline.gameObject.SetActiveRecursively(false);
		buttonStart.gameObject.SetActiveRecursively(false);
	textPause.gameObject.SetActiveRecursively(false);

		// Score, distance and heart labels are hidden only in eNone, so they stay on screen behind
		// the pause and fail menus.
		if ( Define.stageStage == StageState.eNone ) {
			textScoreNumber.gameObject.SetActiveRecursively(false);
			textDistanceNumber.gameObject.SetActiveRecursively(false);
			textBestDistanceNumber.gameObject.SetActiveRecursively(false);
			textHeart.gameObject.SetActiveRecursively(false);
		}
		instanse.friend_back.gameObject.SetActiveRecursively(false);
	
	}
	
	/// <summary>
	/// State seen on the previous frame. It starts at eNone, so the first eNone frame does not
	/// trigger HideAll.
	/// </summary>
	StageState	beforeStage = StageState.eNone ;
	
	///////////////////////////
	//
	//	ゲーム中のUI状態を管理
	//
	///////////////////////////
	void Update ()
	{
		// ゲーム中表示以外は非表示にする
		switch( Define.stageStage )
		{
		// Runs HideAll once, on entry to eNone.
		case StageState.eNone :
			if ( Define.stageStage != beforeStage ) {
				HideAll();
			}
			break ;
		// Builds the pause menu once, on entry. Four buttons sit down the left edge at 80-unit
		// spacing, from y 260 to 20.
		case StageState.eStop :
			if ( Define.stageStage != beforeStage ) {
				buttonContinue.gameObject.SetActiveRecursively(true);
				buttonBack.gameObject.SetActiveRecursively(true);
				buttonRestart.gameObject.SetActiveRecursively(true);
				buttonOption.gameObject.SetActiveRecursively(true);
				
				buttonContinue.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 260.0f, -13.0f );
				buttonBack.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 180.0f, -13.0f );
				buttonRestart.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 100.0f, -13.0f );
				buttonOption.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 20.0f, -13.0f );
				
			textPause.gameObject.SetActiveRecursively(true);
			if ( Define.systemLanguage == SystemLanguage.Japanese ) {
				if ( Define.gameType == GameType.Normal ||
				     Define.gameType == GameType.Apple ||
				     Define.gameType == GameType.Bowling ||
				     Define.gameType == GameType.Boss ) {
					if ( !Define.stageManager.craditGame ) {
				// Stage number is stageIndex+1+bookIndex*12. For example, book 2 and index 4 give
				// 5+24 = 29. Twelve stages per book matches NextStage.
				textPause.Text	= "ストップ \n[#F5BF04]ステージ [#FFFFFF]" + (Define.stageIndex+1+Define.bookIndex*12) ;
					} else {
						textPause.Text	= "ストップ" ;
					}
				} else {
					textPause.Text	= "ストップ" ;
				}
			} else {
				if ( Define.gameType == GameType.Normal ||
				     Define.gameType == GameType.Apple ||
				     Define.gameType == GameType.Bowling ||
				     Define.gameType == GameType.Boss ) {
					// Unlike the Japanese branch, this branch also drops the stage number in the
					// challenge tutorial.
					if ( !Define.stageManager.craditGame && !Define.stageManager.challengeTotorialGame) {
				textPause.Text	= "PAUSE \n[#F5BF04]Stage [#FFFFFF]" + (Define.stageIndex+1+Define.bookIndex*12) ;
					} else {
						textPause.Text	= "PAUSE" ;
					}
				} else {
					textPause.Text	= "PAUSE" ;
				}
			}

				// The Continue binding is reapplied each time the pause menu opens.
				Define.SetButtonAction( ref buttonContinue, this, "Continue" );

				if ( Define.cloverMode && Define.gameType == GameType.Challenge ) {
					V3Manager.instanse.cloverWindow.gameObject.SetActiveRecursively(true);	
				}
			}
							
			break ;
		// Back, RestartFail and Option are positioned in every mode but shown only outside
		// Challenge. The Stop button is hidden.
		case StageState.eFail :
			if ( Define.stageStage != beforeStage ) {
				if ( Define.gameType != GameType.Challenge ) {
					buttonBack.gameObject.SetActiveRecursively(true);
					buttonRestartFail.gameObject.SetActiveRecursively(true);
					buttonOption.gameObject.SetActiveRecursively(true);
				}

				buttonBack.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 260.0f, -13.0f );
				buttonOption.transform.position = new Vector3(-480.0f*GuiScale+110.0f, 180.0f, -13.0f );
				buttonRestartFail.transform.position = new Vector3(480.0f*GuiScale-110.0f, -260.0f, -33.0f );
				buttonStop.gameObject.SetActiveRecursively(false);
			}
			
			break ;
		case StageState.eSuccess :
			if ( Define.gameType == GameType.Boss ) {
				// Runs every frame while in eSuccess, keeping the boss gauge at empty.
				gaugeBoss.Value = 0.0f ;
			}			
			break ;
			
		case StageState.ePlay :
			// On entry to play, the menu buttons and pause text are hidden, Stop is shown, and one
			// mode-specific widget is enabled.
			if ( Define.stageStage != beforeStage ) {
				buttonContinue.gameObject.SetActiveRecursively(false);
				buttonBack.gameObject.SetActiveRecursively(false);
				buttonRestart.gameObject.SetActiveRecursively(false);
				buttonHelp.gameObject.SetActiveRecursively(false);
				buttonOption.gameObject.SetActiveRecursively(false);
				buttonRanking.gameObject.SetActiveRecursively(false);
				buttonNextStage.gameObject.SetActiveRecursively(false);
				buttonRestartFail.gameObject.SetActiveRecursively(false);
				textPause.gameObject.SetActiveRecursively(false);
				
				buttonStop.gameObject.SetActiveRecursively(true);

				if ( Define.gameType != GameType.Collection ) {
					ViewSlot.instanse.Show() ;
				}
				if ( Define.gameType == GameType.Challenge ) {
					gaugeRocket.gameObject.SetActiveRecursively(true);
				} else
				if ( Define.gameType == GameType.Apple ) {
					textAppleTimer.gameObject.SetActiveRecursively(true);
				} else
				if ( Define.gameType == GameType.Boss ) {
					gaugeBoss.gameObject.SetActiveRecursively(true);
				} else
				if ( Define.gameType == GameType.Normal ) {
					timeline.gameObject.SetActiveRecursively(true);
				}
			}
			
			
			// Clamp01 keeps the popup clock in [0,1] once it has run out.
			killTimer -= Define.deltaTime*0.5f ;
			killTimer = Mathf.Clamp01( killTimer );
			// A popup starts only when the kill count changed and the current combo exceeds 1. A
			// single kill shows nothing.
			if ( killNum != Define.animalCount_kill &&
			    Define.animalCount_comboKill >1 ) {
				drawCombo	=	Define.animalCount_comboKill ;
				killNum 	= Define.animalCount_kill ;
				killTimer 	= 1.0f ;
				
				textCombo.Text		=	drawCombo.ToString() + " [#FF6C00]COMBOS" ;
			}
			// sin(killTimer*π) is 0 at both ends and 1 at 0.5. y = -200 + 300*ratio is capped at
			// -125, which is reached at ratio 0.25. The text rises fast, holds at -125, then drops
			// back.
			float	ratio = Mathf.Sin(killTimer*Mathf.PI) ;
			Vector3	pos = new Vector3( 280.0f, -200.0f, 0.0f );
			pos.y += ratio*300.0f ;
			if ( pos.y > -125.0f )
				pos.y = -125.0f ;
			
			// Active state flips only on transitions. While visible, the text is placed and faded
			// every frame.
			if ( ratio <= 0.0f ) {
				if ( bCombo ) {
					bCombo = false;
					textCombo.active = false ;
				}
			} else {
				if ( !bCombo ) {
					bCombo = true ;
					textCombo.active = true ;
				}
				textCombo.transform.position = pos ;
				// Alpha is ratio*6, clamped, so the text is fully opaque once ratio reaches 1/6.
				textCombo.SetColor( new Color( 1.0f, 1.0f, 1.0f, Mathf.Clamp01(ratio*6.0f) ) );
			}
			
			
			// PERFECT
			if ( Define.HitPerfectTimer > 0.0f ) {
				if ( !bHitState_Petfect ) {
					bHitState_Petfect = true ;
					textHitState.active = true ;
					if ( Define.systemLanguage == SystemLanguage.Japanese ) {
						textHitState.Text = "かんぺき！！" ;
					} else {
						textHitState.Text = "PERFECT!!" ;
					}
					hitColor			= new Color( 255.0f/255.0f, 108.0f/255.0f, 0.0f/255.0f ) ;
				}
				
				// Example: timer 0.9 gives sin(0.9π) ≈ 0.309 and alpha ≈ 0.618. Scale equals
				// alpha, so the text shrinks as it fades. Alpha stays 1 for timer values from 1/6
				// to 5/6.
				float	ratio2 = Mathf.Sin(Define.HitPerfectTimer*Mathf.PI) ;
				float	alpha2 = Mathf.Clamp01(ratio2*2.0f );
				
				hitColor.a	= alpha2 ;
				
				textHitState.SetColor( hitColor );
				
				textHitState.transform.localScale		= Vector3.one*alpha2 ;
			} else
				// GREAT
				if ( Define.HitGreatTimer > 0.0f ) {
					if ( !bHitState_Great ) {
						bHitState_Great = true ;
						textHitState.active = true ;
						if ( Define.systemLanguage == SystemLanguage.Japanese ) {
							textHitState.Text = "すごい！" ;
						} else {
							textHitState.Text = "GREAT!" ;
						}
					hitColor			= new Color( 245.0f/255.0f, 191.0f/255.0f, 4.0f/255.0f ) ;
					}
					
					float	ratio2 = Mathf.Sin(Define.HitGreatTimer*Mathf.PI) ;
					float	alpha2 = Mathf.Clamp01(ratio2*2.0f );
					
					hitColor.a	= alpha2 ;
					textHitState.SetColor( hitColor );
					
					textHitState.transform.localScale		= Vector3.one*alpha2 ;
				} else
					// GOOD
					if ( Define.HitGoodTimer > 0.0f ) {
						if ( !bHitState_Good ) {
							bHitState_Good = true ;
							textHitState.active = true ;
							if ( Define.systemLanguage == SystemLanguage.Japanese ) {
								textHitState.Text = "イイね!" ;
							} else {
								textHitState.Text = "GOOD." ;
							}
							hitColor			= new Color( 255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f ) ;
						}
						
						float ratio2 = Mathf.Sin(Define.HitGoodTimer*Mathf.PI) ;
						float alpha2 = Mathf.Clamp01(ratio2*2.0f ) ;
						
						hitColor.a = alpha2 ;
						textHitState.SetColor( hitColor );
						
						textHitState.transform.localScale		= Vector3.one*alpha2 ;
					} else {
						// When no rating timer is positive, all latches clear and the text hides,
						// so the next rating sets its text again.
						if ( bHitState_Good || bHitState_Great || bHitState_Petfect ) {
							bHitState_Good		= false ;
							bHitState_Great 	= false ;
							bHitState_Petfect 	= false ;
							textHitState.active	= false ;
						}
					}
			
			
			if ( Define.gameType == GameType.Challenge ) {
				// Gauge fill is boostPower/100. For example, 50 gives 0.5.
				gaugeRocket.Value	= Define.boostPower/100.0f ;
				
				// ゲージの色
				if ( Define.boostPower >= 100 ) {
					// At full boost, red stays 1 and green cycles 0→1 five times a second, so the
					// gauge flashes between red and yellow.
					gaugeRocket.SetColor( new Color( 1.0f, (Time.time * 5.0f) % 1f, 0.0f )) ;
				} else {
					// Below full, the colour moves from yellow to red as hitComboCount rises. A
					// count of 0 gives 0.1, 4 gives 0.5, and 9 or more gives pure red.
					float hitr = (Define.hitComboCount+1)/10.0f ;
					hitr	= Mathf.Clamp01( hitr ) ;
					gaugeRocket.SetColor( Color.Lerp( new Color( 1.0f, 1.0f, 0.0f, 1.0f),  new Color( 1.0f, 0.0f, 0.0f, 1.0f), hitr )) ;
				}
				// Pulse driven by HitGuiScaleTimer. In the full-boost branch below, it is
				// overwritten.
				gaugeRocket.transform.localScale = Vector3.one*(1.0f+Define.HitGuiScaleTimer*0.3f);
				
				if ( Define.boostPower >= 100 ) {
					// ratioBoost uses the timer before this frame's increment. The timer grows 3
					// per second, so sin(min(t, π/2)) reaches 1 after about 0.52 s. The gauge
					// slides from y -188 to -40 and grows to 1.4x.
					float ratioBoost = Mathf.Sin ( Mathf.Min( autoRocketTimer, (Mathf.PI*0.5f) ) ); 
					autoRocketTimer += Define.deltaTime*3.0f ;
					gaugeRocket.transform.localPosition = Vector3.Lerp( rocketPos, new Vector3(10.0f, -40.0f, 3), ratioBoost ); 

					
					gaugeRocket.transform.localScale = Vector3.one*(1.0f+ratioBoost*0.4f);
					
					// 修行フラグが立っていないのに、ゲージがMaxならブーストON
					if ( !Define.flyArrow ) {
						Define.challengeManager.ScrollBoost( false, 0.0f );
					}
				} else {
					// Below full, and unless the boost came from an animal, the gauge follows the
					// challenge manager's scroll-boost timers. Position and scale use the clamped
					// sum of scrollBoost_Timer and scrollBoostSleep_Timer.
					if ( !Define.challengeManager.byAnimalBoost ) {
						if ( Define.challengeManager.scrolling_Boost ) {
							gaugeRocket.transform.localScale = Vector3.one*(1.0f+Mathf.Clamp01(Define.challengeManager.scrollBoost_Timer + Define.challengeManager.scrollBoostSleep_Timer)*0.4f);
							
							// During a scrolling boost, the fill shows the remaining
							// scrollBoost_Timer instead of boostPower.
							gaugeRocket.Value =	Mathf.Clamp01(Define.challengeManager.scrollBoost_Timer) ;
						}
					gaugeRocket.transform.localPosition = Vector3.Lerp( rocketPos, new Vector3( 10.0f, -40.0f, 3 ), Mathf.Clamp01(Define.challengeManager.scrollBoost_Timer + Define.challengeManager.scrollBoostSleep_Timer) ) ; 
						// Resetting here makes the next full-boost rise start from the resting
						// position.
						autoRocketTimer			= 0.0f ;
					}
				}
			} else {
				autoRocketTimer		= 0.0f ;
			}
			
			// Hearts, apple timer, boss gauge and timeline update only during play.
			StateUpdate();
			break;
		}
		
		// Recorded after the switch, so a state change is seen as a transition on exactly one
		// frame.
		beforeStage		= Define.stageStage ;
		
		// Decays 1 per second to a floor of 1.0. It is reset to 1.4 after the decay, so a new
		// score shows the full 1.4 stretch and settles in 0.4 s.
		pointValueforScaleTimer -= Define.deltaTime ;
		if ( pointValueforScaleTimer < 1.0f ){
			pointValueforScaleTimer = 1.0f ;
		}
		if ( Define.pointValue != pointValueforScale ) {
			pointValueforScale		= Define.pointValue ;
			pointValueforScaleTimer = 1.4f ;
		}
		cherryValueforScaleTimer -= Define.deltaTime ;
		if ( cherryValueforScaleTimer < 1.0f ){
			cherryValueforScaleTimer = 1.0f ;
		}
		
		// The coin/score group is hidden in eNone and in Collection mode, and shown once in any
		// other state.
		if ( Define.stageStage == StageState.eNone ||
		    Define.stageStage == StageState.eNone ||
		    Define.gameType == GameType.Collection ) {
			// 描画中は消しておく
			if ( bShow ) {
				bShow	= false;
				textCoinNumber.gameObject.SetActiveRecursively(		false );
				buttonThunder.gameObject.SetActiveRecursively( false );

				textScoreNumber.gameObject.SetActiveRecursively(		false );
				textDistanceNumber.gameObject.SetActiveRecursively(		false );	
				textBestDistanceNumber.gameObject.SetActiveRecursively(		false );	
			}
		} else {
			if ( !bShow ) {
				bShow	= true;
				textCoinNumber.gameObject.SetActiveRecursively(		true );
				// The thunder button appears only when thunderbolts are enabled for this game.
				if ( Define.thunderboltEnable ) {
					buttonThunder.gameObject.SetActiveRecursively( true );
				}

				if ( Define.gameType != GameType.Collection ) {
					if ( Define.gameType == GameType.Challenge ) {
						textDistanceNumber.gameObject.SetActiveRecursively(		true );
						textBestDistanceNumber.gameObject.SetActiveRecursively(		true );	
					} else {
						textScoreNumber.gameObject.SetActiveRecursively(		true );
					}
				}
			}
			
			// Only the y axis is stretched, giving a vertical bounce.
			Vector3	scaleTemp = new Vector3(1.0f, pointValueforScaleTimer, 1.0f) ;

			if ( Define.gameType == GameType.Challenge ) {
				// Exact float comparison. The text is rebuilt whenever the distance changes at
				// all.
				if ( distanceNumber != Define.challengeDistace ) {
					textDistanceNumber.Text		= toString_Distance( Define.challengeDistace ) ;
					distanceNumber		= Define.challengeDistace ;
				}
				if ( Define.challengeBestDistace != distanceBestNumber ) {
					// A new best is written in red. Otherwise a gold "Best" label is used. The
					// colour changes only when the best value itself changes, not when
					// challengeBestUp alone flips.
					if ( Define.challengeBestUp ) {
						if ( Define.systemLanguage == SystemLanguage.Japanese ) {
							textBestDistanceNumber.Text	= "[#FF0000]ベスト " + toString_Distance( Define.challengeBestDistace );
						} else {
							textBestDistanceNumber.Text	= "[#FF0000]Best " + toString_Distance( Define.challengeBestDistace );
						}
					} else {
						if ( Define.systemLanguage == SystemLanguage.Japanese ) {
							textBestDistanceNumber.Text	= "[#F5BF04]ベスト [#FFFFFF]" + toString_Distance( Define.challengeBestDistace );
						} else {
							textBestDistanceNumber.Text	= "[#F5BF04]Best [#FFFFFF]" + toString_Distance( Define.challengeBestDistace );
						}
					}
					distanceBestNumber			= Define.challengeBestDistace ;
				}

				// Both distance labels use the stretch driven by Define.pointValue, not by
				// distance.
				textDistanceNumber.transform.localScale		= scaleTemp ;
				textBestDistanceNumber.transform.localScale	= scaleTemp ;
			} else {
				if ( Define.pointValue != scoreNumber ) {
					if ( Define.systemLanguage == SystemLanguage.Japanese ) {
					textScoreNumber.Text			= "[#FFEF00]スコア [#FFFFFF]" + Define.pointValue.ToString() ;
					} else {
					textScoreNumber.Text			= "[#FFEF00]Score [#FFFFFF]" + Define.pointValue.ToString() ;
					}
					scoreNumber				= Define.pointValue ;
				}
				textScoreNumber.transform.localScale	= scaleTemp ;
			}
			
			if ( Define.coinCount != coinNumber ) {
				textCoinNumber.Text		= Define.coinCount.ToString() ;
				coinNumber				= Define.coinCount ;
				
				// Puts the icon left of the text. For example, a text width of 60 gives x -80.
				coinPos.x				=	-textCoinNumber.TotalWidth -20.0f;
				buttonCoin.transform.localPosition	=	coinPos ;
				
				// Any change to a positive coin count bounces the label, including a decrease.
				// Reaching 0 does not.
				if ( Define.coinCount > 0 ) {
					cherryValueforScaleTimer = 1.4f ;
				}
			}
			
			if ( Define.thunderboltCount != thunderNumber ) {
				thunderNumber								= Define.thunderboltCount ;
				textThunderNumber.Text							= thunderNumber.ToString() ;
			}
			
			textCoinNumber.transform.localScale		= new Vector3 (1.0f, cherryValueforScaleTimer, 1.0f) ;

			// サンダーボルト
			if ( Define.thunderboltEnable ) {
				// Thunder is hidden while an arrow is in flight and shown again after.
				if ( Define.flyArrow ) {
					if ( buttonThunder.gameObject.active ) {
						buttonThunder.gameObject.SetActiveRecursively( false );
					}
				} else {
					if ( !buttonThunder.gameObject.active ) {
						buttonThunder.gameObject.SetActiveRecursively( true );
					}
				}
			}

			// パワーゲージ
			if ( Define.stageManager != null && Define.stageManager.makePowerButton ) {
				// The power button is shown only when stageManager asks for it and no arrow is
				// flying. Without arrowPowerOn, only the button's own object is activated, not its
				// children.
				if ( !Define.flyArrow ) {
					if ( !buttonPower.gameObject.active ) {
						if ( Define.arrowPowerOn ) {
							buttonPower.gameObject.SetActiveRecursively( true );
						} else {
							buttonPower.gameObject.active = true ;
						}
					}
				} else {
					if ( buttonPower.gameObject.active ) {
						buttonPower.gameObject.SetActiveRecursively( false );
					}
				}
			}
			// While the power button is held, the gauge mirrors Define.arrowPowerRatio.
			if ( Define.player.powerButton ) {
				gaugePower.Value =	Define.arrowPowerRatio ;
			}
		}
	}
	
	// 獲得距離数を文字列に変換
	public static string	toString_Distance( float	in_count )
	{
		// N1 gives one decimal with group separators in the current culture. For example, 1234.56
		// becomes "1,234.6m" under an English culture.
		string	tempText = string.Format( "{0:N1}",in_count ) ;
		tempText += "m" ;
		return	tempText ;
	}

	public void	StateUpdate()
	{
		// The challenge tutorial skips all of these indicators.
		if ( Define.stageManager.challengeTotorialGame ) {
			return ;
		}

		// ハート
		if ( Define.gameType != GameType.Apple ) {
			if ( Define.gameType == GameType.Bowling ) {
				// Bowling shows the arrow count. In a credit game the count is not refreshed, so
				// StageStart's "x∞" stays.
				if ( !Define.stageManager.craditGame && Define.stageManager.arrowCountGui != heartCount ) {
					heartCount	=	Define.stageManager.arrowCountGui ;
					textHeart.Text		=	"x" + heartCount  ;
				}
			} else {
				if ( Define.LifeNum != heartCount ) {
					heartCount	=	Define.LifeNum ;
					textHeart.Text		=	"x" + heartCount  ;
				}
			}
			// Heart label pulses with HitGuiScaleTimer.
			textHeart.transform.localScale = Vector3.one*(1.0f+Define.HitGuiScaleTimer*0.3f); 
		}
		if ( Define.gameType == GameType.Apple ) {
			// アップルタイマー
			//ステージ開始時間から、何秒経っているのか
			int time = (int)Define.stageTimeLength-(int)Define.stageTimer ;
			// time is the whole seconds remaining. ratio is 0.1 minus the clamped gap between time
			// and the exact remaining time. With length 60 and timer 12.0, ratio is 0.1 (scale
			// 1.1). At 12.1 it is 1.0, and from 12.2 on it is 0.9. The number pops on each new
			// second, then shrinks.
			float ratio = 0.1f-Mathf.Clamp(time-(Define.stageTimeLength-Define.stageTimer), 0.0f, 0.2f) ;
			if ( appleTime != time ) {
				appleTime = time ;
				textAppleTimer.Text	= appleTime.ToString(); 
			}
			
			textAppleTimer.transform.localScale		= Vector3.one*(1.0f+ratio) ;
		}

			
		// BOSS
		if ( Define.gameType == GameType.Boss ) {
			// The cast to float comes first, so there is no integer division. For example, 30
			// lives of 120 gives 0.25.
			gaugeBoss.Value	= (float)Boss.allLifeCount/Boss.allLife ;
		}
		if ( Define.gameType == GameType.Normal ) {
				// The frame toggles every 1/3 s. The rabbit's position updates only on a toggle,
				// so it moves in steps.
				int frame	= ((int)(Time.time*3.0f))%2 ;
				if ( rabbitFrame != frame ) {
					rabbitFrame = frame ;
					float	ratio = Define.stageTimer/Define.stageTimeLength ;
					ratio = Mathf.Clamp01(ratio) ;
					// x runs from 27 to 383 over the stage. Halfway through, the rabbit is at 205.
					timelineRabbit.transform.localPosition	=	Vector3.Lerp( new Vector3(27.0f, -3.0f, 0.0f), new Vector3(383.0f, -3.0f, 0.0f), ratio  );
					timelineRabbit.SetFrame( 0, rabbitFrame );
				}
				timelineRabbit.transform.localScale = Vector3.one*(1.0f+Define.HitGuiScaleTimer*0.3f);
		}
	}

	// ---------------------------------
	// button
	//
	
	// つづける
	public void Continue( )
	{
		// Back to play, with Define.timeScale restored to 1. Update rebuilds the play HUD on the
		// next frame from the state change.
		Define.stageStage		= StageState.ePlay ;
		Define.timeScale		= 1.0f ;
		V3Manager.instanse.HideAll();
	}
	
	// やめる
	private void Back( )
	{
		// BeforeLoadScene runs first, and Define.timeScale is restored before the loading object
		// is spawned. Every branch loads "Menu" and differs only in startMenuState.
		V3Manager.instanse.BeforeLoadScene( );
		
		Define.timeScale		= 1.0f ;
		

		if ( Define.gameType == GameType.Challenge ||
		    Define.gameType == GameType.Collection ) { 
			Define.startMenuState	= MenuState.eMenu ;
			Define.stageLoading_Name = "Menu" ;
			Instantiate(	V3Manager.instanse.stageloadingObj ) ;
	} else {

		// The credit and challenge tutorial scenes return to the top menu. Ordinary stages return
		// to the stage list.
		if ( Application.loadedLevelName == "Credit" ||
		    Application.loadedLevelName == "ChallengeTu") {
			Define.startMenuState	= MenuState.eMenu ;
			Define.stageLoading_Name = "Menu" ;
			Instantiate(	V3Manager.instanse.stageloadingObj ) ;
		} else {
			Define.startMenuState	= MenuState.eStage ;
			Define.stageLoading_Name = "Menu" ;
			Instantiate(	V3Manager.instanse.stageloadingObj ) ;
		}
	}
	}
	
	// やりなおす
	private void RestartFail( )
	{
		// A challenge retry does not reload the scene. It sets challengeModeStart, unless clover
		// mode has no clovers, in which case a popup is shown instead.
		if ( Define.gameType == GameType.Challenge ) {
			if ( Define.cloverMode && Define.cloverCount <= 0 ) {
				ViewPopup.instanse.ShowNoButton( V3Manager._EmptyClover, null, 40.0f ) ;
			} else {
				Define.challengeModeStart	= true ;
			}
			return ;
		} else {
			V3Manager.instanse.BeforeLoadScene( );
			Define.stageLoading_Name = Define.stageManager.loadedLevelName ;
			Instantiate( V3Manager.instanse.stageloadingObj ) ;
		}
	}

	/// <summary>
	/// Spends one clover and saves it. Then it flies the clover effect to the restart button,
	/// expands and fades it, unlocks input, and reloads the level. Timing uses
	/// Define.deltaTimeNoScale.
	/// </summary>
	IEnumerator CoClover( ) {
		--Define.cloverCount;
		SaveManager.SetInt( "Clover", Define.cloverCount );
		V3Manager.instanse.CloverStateUpdata();

		float timer = 0.0f;
		V3Manager.instanse.cloverEffect.gameObject.SetActiveRecursively(true);
		V3Manager.instanse.cloverEffect.SetColor(Color.white);
		V3Manager.instanse.cloverEffect.transform.localScale	=	 Vector3.one ;
		
		// Icon index is the count after spending, capped at 4. Spending from 7 gives index 4;
		// spending from 3 gives index 2.
		int		index_pos	=	4 ;
		if ( Define.cloverCount < 5 ) {
			index_pos	=	Define.cloverCount ;
		}
		
		// z -10 keeps the effect in front of the icon and the button.
		Vector3	cloverS = V3Manager.instanse.clover_Icon[index_pos].transform.position + new Vector3(0.0f, 0.0f, -10.0f);
		Vector3	cloverE = buttonRestart.transform.position + new Vector3(0.0f, 0.0f, -10.0f);
		while(true)
		{
			timer += Define.deltaTimeNoScale;
			V3Manager.instanse.cloverEffect.transform.position = Vector3.Lerp( cloverS, cloverE, Mathf.Sin( Mathf.Clamp01(timer*2.0f)*Define.PI90 ) );
		
			// The break comes after the position update, so at 0.5 s the effect lands exactly on
			// the button.
			if(timer > 0.5f)
				break;
			
			yield return 0;
		}
		timer = 0.0f;							  
		while(true)
		{							
			// Three times speed, so the scale goes from 1 to 2 and alpha from 1 to 0 in about 1/3
			// s.
			timer += Define.deltaTimeNoScale*3.0f;
			
			if(timer > 1.0f)
				break;
				
			V3Manager.instanse.cloverEffect.transform.localScale =	Vector3.one*(1.0f+timer) ;
			V3Manager.instanse.cloverEffect.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f-timer));
			
			yield return 0;
		}
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(V3Manager.instanse.audioClover, Vector3.zero);
		}
		
		V3Manager.instanse.cloverEffect.gameObject.SetActiveRecursively(false);

		// Releases the input lock taken in Restart before the coroutine started.
		UIManager.instance.UnlockInput();

		Define.showChallengeRanking	=	false ;
		V3Manager.instanse.BeforeLoadScene( );
		Define.stageLoading_Name = Define.stageManager.loadedLevelName ;
		Instantiate( V3Manager.instanse.stageloadingObj ) ;
		yield return null;
	}
	
	// やりなおす
	private void Restart( )
	{
		// 修行ゲームは画面見せる
		if ( Define.gameType == GameType.Challenge ) {
			// In clover mode, input is locked and CoClover does the reload after its animation.
			// With no clovers, only the popup appears.
			if ( Define.cloverMode ) {
				if ( Define.cloverCount <= 0 ) {
					ViewPopup.instanse.ShowNoButton( V3Manager._EmptyClover, null, 40.0f ) ;
				} else {
					UIManager.instance.LockInput();
					StartCoroutine(CoClover());
				}
				return ;
			}
			// A challenge without clover mode reloads immediately, with showChallengeRanking
			// cleared.
			Define.showChallengeRanking	=	false ;
			V3Manager.instanse.BeforeLoadScene( );
			Define.stageLoading_Name = Define.stageManager.loadedLevelName ;
			Instantiate( V3Manager.instanse.stageloadingObj ) ;
		} else {
			V3Manager.instanse.BeforeLoadScene( );
			Define.stageLoading_Name = Define.stageManager.loadedLevelName ;
			Instantiate( V3Manager.instanse.stageloadingObj ) ;
		}
	}
	
	// ヘルプ
	private void Help()
	{
	}
	
	// せってい
	void Option()
	{
		V3Manager.instanse.Show( V3ViewState.eOption ) ;
	}
	
	// ランキング
	void Ranking()
	{
		if ( V3Manager.instanse.IsAccountAuthorized() ) {
			V3Manager.instanse.Show( V3ViewState.eRanking ) ;
		} else {
			V3Manager.instanse.RequestLineLogin();
		}
	}
	
	// やめる
	public void Stop( )
	{
		// Sets eStop. Update builds the pause menu on the next frame from the state change.
		// V3ViewState.eNone is shown in every game type.
		Define.stageStage		= StageState.eStop ;
		if ( Define.gameType == GameType.Collection ) {
			V3Manager.instanse.Show( V3ViewState.eNone ) ;
		} else {
			V3Manager.instanse.Show( V3ViewState.eNone ) ;
		}
	}
	
	// Gameスタート
	void GameStart( )
	{
		// クローバー判定
		if ( Define.cloverMode ) {
			// challengeModeStart is set only when clovers are available, or when clover mode is
			// off.
			if ( Define.cloverCount > 0 ) {
				Define.challengeModeStart	= true ;
			} else {
				ViewPopup.instanse.ShowNoButton( V3Manager._EmptyClover, null, 40.0f ) ;
			}
		} else {
			Define.challengeModeStart	= true ;
		}
		
	}



/////////////////////////////////////////////////////////



	public void PowerRelease()
	{
		// Empties the gauge, resets the toggle to state 0 and hides the gauge.
		gaugePower.Value	= 0.0f ;
		buttonPower.SetToggleState(0);
		gaugePower.gameObject.SetActiveRecursively(false);

	}
	
	void Power_InputDelegate_( ref POINTER_INFO ptr )
	{
	// A press marks the button held. With arrowPowerOn the gauge is shown full.
	if ( ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
	{
		Define.player.powerButton	=	true;
		
		if ( Define.arrowPowerOn ) {
			gaugePower.Value	= 1.0f ;
			buttonPower.SetToggleState(0);
		}

		gaugePower.gameObject.SetActiveRecursively( true );
	} else
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE ||
	   	ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ||
			   ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF )
	{
		Define.player.powerButton	=	false;
		
		// With arrowPowerOn the gauge stays full and visible after release. Otherwise it resets
		// and hides, as PowerRelease does.
		if ( Define.arrowPowerOn ) {
				gaugePower.Value	= 1.0f ;
		} else {
			gaugePower.Value	= 0.0f ;
			buttonPower.SetToggleState(0);
			gaugePower.gameObject.SetActiveRecursively( false );
		}
	}
	}
	
	// 次のステージへ
	private void NextStage()
	{
		V3Manager.instanse.BeforeLoadScene( );
		// Twelve stages per book. After the last stage of book 5, the ending scene loads.
		Define.stageIndex++ ;
		if ( Define.stageIndex >= 12 && Define.bookIndex == 5 ) {
			Define.stageLoading_Name = "stageEnding" ;
			Instantiate(	V3Manager.instanse.stageloadingObj ) ;
		} else if ( Define.stageIndex >= 12 ) {	// 本ページ ステージ表示
			// The index wraps to 0 and play returns to the menu: the chapter screen for ordinary
			// modes, the top menu for Challenge and Collection. bookIndex is not changed here.
			Define.stageIndex		= 0 ;
			if ( Define.gameType == GameType.Challenge ||
				Define.gameType == GameType.Collection ) {
				Define.startMenuState	= MenuState.eMenu ;
				Define.stageLoading_Name = "Menu" ;
				Instantiate(	V3Manager.instanse.stageloadingObj ) ;
			} else {
				Define.startMenuState	= MenuState.eChapter ;
				Define.stageLoading_Name = "Menu" ;
				Instantiate(	V3Manager.instanse.stageloadingObj ) ;
			}
		} else {
			// For example, book 2 with stageIndex now 3 loads "s2_4".
			Define.stageLoading_Name = "s" + Define.bookIndex + "_" + (Define.stageIndex+1) ;
			Instantiate(	V3Manager.instanse.stageloadingObj ) ;
		}

	}
	
	// ステージ開始時のGUI
	public void	StageStart( string in_text )
	{
		textStageStart.gameObject.SetActiveRecursively(true);
		// Slides the text from y 0 up to 80 over 0.3 s with an exponential ease-out.
		AnimatePosition.Do(
			textStageStart.gameObject,
			EZAnimation.ANIM_MODE.FromTo,
			new Vector3( 0.0f, 0.0f, 0.0f ),
			new Vector3( 0.0f, 80.0f, 0.0f ),
			EZAnimation.expOut,
			0.3f,
			0,
			null,
			null) ;
		
		textStageStart.Text		= in_text ;
		
		// Collection games and failed stages get only the title text, with no heart counter.
		if ( Define.gameType == GameType.Collection ||
			Define.stageStage == StageState.eFail ) {
			return ;
		}
		
		if ( Define.gameType != GameType.Apple ) {
			textHeart.gameObject.SetActiveRecursively(true);
		}
		
		// Bowling uses icon frame 1 and the arrow count, or "x∞" in credit and tutorial games.
		// Other modes use frame 0 and Define.LifeNum.
		if ( Define.gameType == GameType.Bowling ) {
			heartCount	=	Define.stageManager.arrowCountGui ;
			textHeart.Text		=	"x" + heartCount  ;
			if ( Define.stageManager.craditGame || Define.stageManager.challengeTotorialGame ) {
				textHeart.Text		=	"x∞" ;
			}
			iconHeart.SetFrame( 0, 1 );
		} else {
			iconHeart.SetFrame( 0, 0 );
			heartCount	=	Define.LifeNum ;
			textHeart.Text		=	"x" + heartCount  ;
		}
	}
	

	
	
	public	void	StageStartHide()
	{
		// Reverse slide back to y 0 over 0.2 s. EndStageStart runs when it finishes.
		AnimatePosition.Do(
			textStageStart.gameObject,
			EZAnimation.ANIM_MODE.FromTo,
			new Vector3( 0.0f, 80.0f, 0.0f ),
			new Vector3( 0.0f, 0.0f, 0.0f ),
			EZAnimation.expIn,
			0.2f,
			0,
			null,
			EndStageStart ) ;
		
	}
	
	// 終了後
	private	void	EndStageStart( EZAnimation anim )
	{
		// Deactivated only after the slide ends, so the text stays visible while it moves.
		textStageStart.gameObject.SetActiveRecursively(false);
	}
}
