/*
 * Fills a scroll list with coin-priced upgrade rows and, outside the "Menu" scene, a result row on
 * top, then handles purchases and the end-of-stage result sequences. Show builds the rows through
 * MakeItem_Common, MakeItem_Challenge and MakeItem_Throw, each tagging its button with
 * type_evvetia and index_evvetia. ButtonChangedDelegate reads those tags to choose a cost table,
 * raise a level in Define, persist it through SaveManager and rewrite the row's sibling texts.
 * Levels run 0 to 5 and gauges show 0.2 per level. ChallengeEnd and StageClear run coroutines on
 * unscaled time and write to sprites and texts that Show cached, so Show must run first in the
 * matching stage state.
 */
using UnityEngine;
using System.Collections;

public class ViewUpgrade : MonoBehaviour
{

	/// <summary>
	/// Set in Awake, so the most recently awakened instance wins; other views reach this object
	/// through it.
	/// </summary>
	public static ViewUpgrade instanse;
	private UpgradeItem[] item;
	
	public SpriteText textTitle;

	public UIButton buttonClose;
    /// <summary>
    /// Not set in the inspector: Start fetches it from this GameObject, so Show, Hide and ReShow
    /// rely on Start having run.
    /// </summary>
    [System.NonSerialized]
    public UIScrollList scrollList;
	
	/// <summary>
	/// Flat price for each thunderbolt; unlike the skill tables it does not depend on a level.
	/// </summary>
	public int thunderbolt_cost;
	/// <summary>
	/// Indexed by Define.levelSkill[0] before a purchase; levels 0–4 are buyable, so at least five
	/// entries are read.
	/// </summary>
	public int[] powerShot_cost;
	public float[] powerShot_gaugeSpeed;
	/// <summary>
	/// Indexed by Define.levelSkill[1], the health level; needs five entries for levels 0–4.
	/// </summary>
	public int[] life_cost;
	/// <summary>
	/// Indexed by Define.levelSkill[2], the rocket level; needs five entries for levels 0–4.
	/// </summary>
	public int[] rocket_cost;
	public float[] rocket_moveTime;
	/// <summary>
	/// Indexed by Define.levelSkill[3]; needs five entries for levels 0–4.
	/// </summary>
	public int[] item_cost;
	
	public float[] item_frequency;
	public float[] item_eBallscale;
	public float[] item_eBallscale_1;
	
	
	public UIProgressBar gaugeLevel;
	
	void Awake()
	{
		instanse = this;
		// The view survives scene loads, which is why Show checks Application.loadedLevelName to
		// choose between the menu layout and the result layout.
		DontDestroyOnLoad( this );
	}

	/// <summary>
	/// Cached by Show only when the stage succeeded; State_Success writes the score, coin count and
	/// star frames through these references.
	/// </summary>
	private IUIListObject successItem;
	private PackedSprite successItem_Star0;
	private PackedSprite successItem_Star1;
	private PackedSprite successItem_Star2;
	private SpriteText successItem_score;
	private SpriteText successItem_coin;
	
	/// <summary>
	/// Snapshot of the stage state and game type taken each time Show runs.
	/// </summary>
	private StageState beforeState = StageState.eNone;
	private GameType beforeGame = GameType.eNone;
	
	public GameObject scrollNod;
	
	private Color disableColor = new Color( 0.4f, 0.4f, 0.4f );
	// Use this for initialization
	void Start()
	{
		scrollList = GetComponent<UIScrollList>();
		// The list stays disabled until Show enables it, and Hide disables it again.
		scrollList.enabled = false;
		
		// The close handler is passed as the string "Colse", matching the private method below, so
		// a rename must update both.
		Define.SetButtonAction( ref buttonClose, this, "Colse" );
		
		// Rewrites the text on the row templates, before any row is created from them, so every
		// row built later carries the Japanese labels and font size.
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			V3Manager.instanse.objListItem_Skill.transform.FindChild("button text").GetComponent<SpriteText>().SetCharacterSize( 22 );
			V3Manager.instanse.objListItem_Skill.transform.FindChild("button text").GetComponent<SpriteText>().Text = "アップグレード";
			V3Manager.instanse.objListItem_Item.transform.FindChild("button text").GetComponent<SpriteText>().Text = "購入";
			V3Manager.instanse.objListItem_Throw.transform.FindChild("button text").GetComponent<SpriteText>().SetCharacterSize( 22 );
			V3Manager.instanse.objListItem_Throw.transform.FindChild("button text").GetComponent<SpriteText>().Text = "アップグレード";
			
			V3Manager.instanse.objListItem_ResultSuccess.transform.FindChild("score").GetComponent<SpriteText>().Text = "スコア";
		}
	}
	
	/// <summary>
	/// Accumulates only while the first throw upgrade is affordable; it is never reset, so the
	/// pulse resumes mid-phase after a pause.
	/// </summary>
	float throwTimer;
	private PackedSprite rabbitSprite;
	private SpriteText thunderboltCountText;
	/// <summary>
	/// In Challenge mode, pulses the first throw row's button while its level is 0–3 and the player
	/// has enough coins for the next level. _helpButton stays null until MakeItem_Throw runs, so
	/// nothing happens before that.
	/// </summary>
	void Update()
	{
		if( Define.gameType == GameType.Challenge )
		{
			int level = Define.levelThrow[0];
			if( level <= 3 && _helpButton != null )
			{
				if( Define.coinAllCount >= V3Manager.instanse.throwObjs[0].upgrade_cost[level] )
				{
					throwTimer += Define.deltaTimeNoScale;
					// Brightness swings between 0.6 and 1.0. For example, throwTimer 0.1 gives
					// PingPong(0.3, 0.4) = 0.3, so the colour is 0.9. One full cycle takes 0.8 / 3
					// ≈ 0.27 s.
					float color = 0.6f + Mathf.PingPong( throwTimer * 3f, 0.4f );
					_helpButton.SetColor( new Color( color, color, color, 1f ) );
				}
				else
				{
					// Not affordable: the button goes back to its normal tint.
					_helpButton.SetColor( Color.white );
				}
			}
		}
	}
	
	/// <summary>
	/// Callback for the not-enough-coins popup; it ignores which popup button was pressed and opens
	/// the store view.
	/// </summary>
	private void PopupDelegate_EmptyCoin(PopupButtonType ptr)
	{
	    V3Manager.instanse.Show(V3ViewState.eStore);
	}
	
	/// <summary>
	/// Refreshes the cached thunderbolt count label; that label is only assigned once
	/// MakeItem_Common has built the thunderbolt row.
	/// </summary>
	public void ThunderboltCountUp()
	{
		thunderboltCountText.Text = Define.thunderboltCount.ToString();
	}

    /// <summary>
    /// Shared release handler for every upgrade button. Each button sits inside a row, and the
    /// sibling texts "coin", "coin_", "gauge", "level" and "count" are found through its parent.
    /// Each branch records its price in payment only when the purchase succeeds. Coins are then
    /// deducted and saved once at the end, so a failed or maxed-out attempt leaves the coin total
    /// untouched.
    /// </summary>
    void ButtonChangedDelegate(IUIObject del)
    {
		UIButton but = del.gameObject.GetComponent<UIButton>();
		GameObject listItemObj = del.gameObject;
		
		int payment = 0;
		
		// Thunderbolt purchases have no level cap: each one adds a charge and saves the new count.
		// The price never changes, so "coin_" is simply refreshed from "coin".
		if( but.type_evvetia == "item" )
		{
			if( Define.coinAllCount >= thunderbolt_cost )
			{
				Define.thunderboltCount++;
				SaveManager.SetInt( "Thunderbolt", Define.thunderboltCount );
				listItemObj.transform.parent.FindChild("count").GetComponent<SpriteText>().Text = Define.thunderboltCount.ToString();
				listItemObj.transform.parent.FindChild("coin_").GetComponent<SpriteText>().Text = listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text;
				
				payment = thunderbolt_cost;
			}
			else
			{
				ViewPopup.instanse.ShowOk( V3Manager._EmptyCoin, PopupDelegate_EmptyCoin );
			}
		}
		else if( but.type_evvetia == "skill" )
		{
			// Only index 0, the power shot, is handled for "skill" buttons; its level lives in
			// Define.levelSkill[0].
			if( but.index_evvetia == 0 )
			{
				int level = Define.levelSkill[0];
				// A level of 5 is the cap. Below it, the current level picks the price: at level 2
				// the player pays powerShot_cost[2], the level becomes 3, the row shows
				// powerShot_cost[3] and the gauge reads 0.6.
				if( level < 5 )
				{
					if( Define.coinAllCount >= powerShot_cost[level] )
					{
						payment = powerShot_cost[level];
						level++;
						Define.levelSkill[0] = level;
						SaveManager.SetInt( "Skill" + 0, level );
						// Buying level 5 leaves no next price to index, so the row shows "0" and
						// the gauge reads 1.0.
						if( level > 4 )
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = "0";
						}
						else
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( powerShot_cost[level] );
						}
						// "coin_" always mirrors "coin" after the price is rewritten; every
						// purchase branch repeats this copy.
						listItemObj.transform.parent.FindChild("coin_").GetComponent<SpriteText>().Text = listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text;
						listItemObj.transform.parent.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
					}
					else
					{
						ViewPopup.instanse.ShowOk( V3Manager._EmptyCoin, PopupDelegate_EmptyCoin );
					}
				}
				else
				{
					ViewPopup.instanse.ShowOk( V3Manager._FullUp, null );
				}
			}
		}
		else if( but.type_evvetia == "Cskill" )
		{
			// Challenge skills map button index n to Define.levelSkill[n + 1] and to the save key
			// "Skill" + (n + 1): health is 1, rocket is 2 and item drops are 3.
			if( but.index_evvetia == 0 )
			{
				// ハート
				int level = Define.levelSkill[1];
				if( level < 5 )
				{
					if( Define.coinAllCount >= life_cost[level] )
					{
						payment = life_cost[level];
						level++;
						Define.levelSkill[1] = level;
						SaveManager.SetInt( "Skill" + 1, level );
						if( level > 4 )
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = "0";
						}
						else
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( life_cost[ level ] );
						}
						listItemObj.transform.parent.FindChild("coin_").GetComponent<SpriteText>().Text = listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text;
						listItemObj.transform.parent.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
						// The health level doubles as the life count, so current and maximum lives
						// are both set to the new level at once.
						Define.LifeNum = level;
						Define.MaxLifeNum = level;
					}
					else
					{
						ViewPopup.instanse.ShowOk( V3Manager._EmptyCoin, PopupDelegate_EmptyCoin );
					}
				}
				else
				{
					ViewPopup.instanse.ShowOk( V3Manager._FullUp, null );
				}
			}
			else if( but.index_evvetia == 1 )
			{
				// ロケット
				int level = Define.levelSkill[2];
				if( level < 5 )
				{
					if( Define.coinAllCount >= rocket_cost[level] )
					{
						payment = rocket_cost[level];
						level++;
						Define.levelSkill[2] = level;
						SaveManager.SetInt( "Skill" + 2, level );
						if( level > 4 )
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = "0";
						}
						else
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( rocket_cost[ level ] );
						}
						listItemObj.transform.parent.FindChild("coin_").GetComponent<SpriteText>().Text = listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text;
						listItemObj.transform.parent.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
					}
					else
					{
						ViewPopup.instanse.ShowOk( V3Manager._EmptyCoin, PopupDelegate_EmptyCoin );
					}
				}
				else
				{
					ViewPopup.instanse.ShowOk( V3Manager._FullUp, null );
				}
			}
			else if( but.index_evvetia == 2 )
			{
				// アイテムざくざく
				int level = Define.levelSkill[3];
				if( level < 5 )
				{
					if( Define.coinAllCount >= item_cost[level] )
					{
						payment = item_cost[level];
						level++;
						Define.levelSkill[3] = level;
						SaveManager.SetInt( "Skill" + 3, level );
						if( level > 4 )
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = "0";
						}
						else
						{
							listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( item_cost[ level ] );
						}
						listItemObj.transform.parent.FindChild("coin_").GetComponent<SpriteText>().Text = listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text;
						listItemObj.transform.parent.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
					}
					else
					{
						ViewPopup.instanse.ShowOk( V3Manager._EmptyCoin, PopupDelegate_EmptyCoin );
					}
				}
				else
				{
					ViewPopup.instanse.ShowOk( V3Manager._FullUp, null );
				}
			}
		}
		else if( but.type_evvetia == "throw" )
		{
			// 射出系
			int level = Define.levelThrow[but.index_evvetia];
			if( level < 5 )
			{
				if( Define.coinAllCount >= V3Manager.instanse.throwObjs[but.index_evvetia].upgrade_cost[level] )
				{
					payment = V3Manager.instanse.throwObjs[but.index_evvetia].upgrade_cost[level];
					level++;
					Define.levelThrow[but.index_evvetia] = level;
					SaveManager.SetInt( "LevelT" + but.index_evvetia, level );
					if( level > 4 )
					{
						listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = "0";
					}
					else
					{
						listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( V3Manager.instanse.throwObjs[but.index_evvetia].upgrade_cost[ level ] );
					}
					listItemObj.transform.parent.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
					listItemObj.transform.parent.FindChild("coin_").GetComponent<SpriteText>().Text = listItemObj.transform.parent.FindChild("coin").GetComponent<SpriteText>().Text;
					// Only throw rows carry a "level" text; GetLevel fills it with the stats for
					// the new level.
					listItemObj.transform.parent.FindChild("level").GetComponent<SpriteText>().Text = GetLevel(but.index_evvetia, level);
					
					
					
					// Tells the slot view to rebuild after a throw level changes.
					ViewSlot.instanse.ListUpdata();
				}
				else
				{
					ViewPopup.instanse.ShowOk( V3Manager._EmptyCoin, PopupDelegate_EmptyCoin );
				}
			}
			else
			{
				ViewPopup.instanse.ShowOk( V3Manager._FullUp, null );
			}
		}
		
		// One deduction and save for whichever branch succeeded, followed by a status refresh
		// through V3Manager.
		if( payment > 0 )
		{
			Define.coinAllCount -= payment;
			SaveManager.SetInt( "Coin", Define.coinAllCount );
			V3Manager.instanse.StateUpdata();
		}
    }
	
	/// <summary>
	/// Re-lays out the existing rows without rebuilding them.
	/// </summary>
	public void ReShow()
	{
		scrollList.RepositionItems();
	}

	/// <summary>
	/// Rebuilds the list each time it is shown. In the "Menu" scene it shows every upgrade section
	/// and the close button. In other scenes it adds a result row chosen by Define.stageStage and
	/// orders the sections by game type and progress.
	/// </summary>
	public void Show()
	{
		// ボタンを挟む隙間の生成
		scrollNod.transform.parent = scrollList.slider.transform.FindChild("scroll - Knob").transform;
		// Puts the node 3 units toward the camera (z = -3) relative to the scroll knob it was just
		// parented to.
		scrollNod.transform.localPosition = Vector3.back * 3f;
		
		gameObject.SetActiveRecursively( true );
		scrollList.enabled = true;
		
		beforeState = Define.stageStage;
		beforeGame = Define.gameType;
		
		// The close button is hidden by default and only re-enabled in the menu branch.
		buttonClose.gameObject.SetActiveRecursively( false );
		if( Application.loadedLevelName == "Menu" )
		{
			if( Define.systemLanguage == SystemLanguage.Japanese )
			{
				textTitle.Text = "[#FFF000]アップグレード";
			}
			else
			{
				textTitle.Text = "[#FFF000]UPGRADE";
			}
			
			scrollList.ClearList( true );
			buttonClose.gameObject.SetActiveRecursively( true );
			
			// Menu order: common skills, then challenge skills, then throwing skills.
			MakeItem_Common();
			MakeItem_Challenge();
			MakeItem_Throw();
		}
		else
		{
			if( Define.stageStage == StageState.eFail )
			{
				if( Define.gameType == GameType.Challenge )
				{
					if( Define.systemLanguage == SystemLanguage.Japanese )
					{
						textTitle.Text = "[#FFF000]RESULT";
					}
					else
					{
						textTitle.Text = "[#FFF000]RESULT";
					}
				}
				else
				{
					if( Define.systemLanguage == SystemLanguage.Japanese )
					{
						textTitle.Text = "[#FFF000]ゲーム オーバー";
					}
					else
					{
						textTitle.Text = "[#FFF000]GAME OVER";
					}
				}
			}
			else if( Define.stageStage == StageState.eSuccess )
			{
				// Stage numbers count 12 per book: bookIndex 1 and stageIndex 2 display as stage
				// 15.
				int stageNum = Define.stageIndex + 1 + Define.bookIndex * 12;
				if( Define.systemLanguage == SystemLanguage.Japanese )
				{
					textTitle.Text = "[#FFF000]ステージ [#FFFEFE]" + stageNum + "[#FF5B5B] クリアー";
				}
				else
				{
					textTitle.Text = "[#FFF000]STAGE [#FFFEFE]" + stageNum + "[#FF5B5B] CLEAR";
				}
			}
			else 
			{
				if( Define.systemLanguage == SystemLanguage.Japanese )
				{
					textTitle.Text = "[#FFF000]アップグレード";
				}
				else
				{
					textTitle.Text = "[#FFF000]UPGRADE";
				}
			}
			
			// The list is cleared before the result row is added, so the result row is always the
			// first item.
			scrollList.ClearList( true );
			
			if( Define.stageStage == StageState.eFail )
			{
				if( Define.gameType == GameType.Challenge )
				{
					// Challenge fail row: best, bonus and current distance, plus the coin total
					// from normal and bonus coins.
					IUIListObject listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_ResultChallenge.gameObject );
					
					if( Define.systemLanguage == SystemLanguage.Japanese )
					{
						listItem.transform.FindChild("best").GetComponent<SpriteText>().Text = "[#C8A846]ベスト   [#FFFFFF]" + ViewGameUI.toString_Distance( Define.challengeBestDistace );
					}
					else
					{
						listItem.transform.FindChild("best").GetComponent<SpriteText>().Text = "[#C8A846]BEST   [#FFFFFF]" + ViewGameUI.toString_Distance( Define.challengeBestDistace );
					}
					listItem.transform.FindChild("bonus").GetComponent<SpriteText>().Text = "[#C8A846]BONUS   [#FFFFFF]" + ViewGameUI.toString_Distance( Define.challengeBonusDistace );
					
					listItem.transform.FindChild("distance").GetComponent<SpriteText>().Text = ViewGameUI.toString_Distance( Define.challengeDistace );
					
					SpriteText text = listItem.transform.FindChild("coin").GetComponent<SpriteText>();
					// Displays medalCount as a percentage next to the coin total. For example,
					// coinCount 120 and coinBonusCount 30 show the total formatted from 150.
					text.Text = Define.medalCount.ToString() + "% = " + ViewStore.toString_CoinCount(Define.coinCount + Define.coinBonusCount);
					
					SpriteText cherryText = listItem.transform.FindChild("cherry").GetComponent<SpriteText>();
					cherryText.Text = ViewStore.toString_CoinCount( Define.coinCount ) + " + " ;
					
					
					// Places the coin image just left of the cherry text, at its measured width
					// plus 6 units: a 40-unit-wide text puts the image 46 units left of the text's
					// position.
					listItem.transform.FindChild("coin image").transform.localPosition = cherryText.transform.localPosition + Vector3.left * (cherryText.TotalWidth + 6f);
					
					// Cached for State_ChallengeEnd, which reveals this sprite at the end of its
					// sequence. Frame 2 is chosen when a new best was set or when the distance
					// beats the loaded ranking score.
					rabbitSprite = listItem.transform.FindChild( "rabbit" ).GetComponent<PackedSprite>();
					
					if( Define.challengeBestUp )
					{
						rabbitSprite.SetFrame( 0, 2 );
					}
					
					// ラインランキングが表示されていれば
					if( ViewRecommend.instanse.sLineFriendsLoaded )
					{
						if( ViewRanking.instanse.loadedRanking ) 
						{
							// The distance is scaled by 10 before it is compared with the stored
							// ranking score.
							if( Define.challengeDistace * 10f > ViewRanking.instanse.sMyScore.score )
							{
								rabbitSprite.SetFrame( 0, 2 );
							}
						}
					}
					// Kept hidden until State_ChallengeEnd turns it on, after its coin and star
					// animations.
					rabbitSprite.gameObject.SetActiveRecursively( false );
				}
				else
				{
					IUIListObject listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_ResultFail.gameObject );
				}
			}
			else if( Define.stageStage == StageState.eSuccess )
			{
				// Success row: all three stars start on frame 1, and State_Success switches each
				// earned star to frame 0 in turn.
				IUIListObject listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_ResultSuccess.gameObject );
				successItem = listItem;
				
				successItem_Star0 = listItem.transform.FindChild("star0").GetComponent<PackedSprite>();
				successItem_Star0.SetFrame( 0, 1 );
				successItem_Star1 = listItem.transform.FindChild("star1").GetComponent<PackedSprite>();
				successItem_Star1.SetFrame( 0, 1 );
				successItem_Star2 = listItem.transform.FindChild("star2").GetComponent<PackedSprite>();
				successItem_Star2.SetFrame( 0, 1 );
				
				successItem_score = listItem.transform.FindChild("score number").GetComponent<SpriteText>();
				
				successItem_coin = listItem.transform.FindChild("coin").GetComponent<SpriteText>();
			}
			
			
			
			// The challenge skill section is built only in Challenge mode or in the menu. While
			// the first throw upgrade is at level 3 or below, throwing skills come first.
			if( Define.gameType == GameType.Challenge )
			{
				if( Define.levelThrow[0] <= 3 )
				{
					MakeItem_Throw();
					MakeItem_Challenge();
					MakeItem_Common();
				}
				else
				{
					MakeItem_Challenge();
					MakeItem_Common();
					MakeItem_Throw();
				}
			}
			else
			{
				// Early stages of the first book (stageIndex below 10) also put throwing skills
				// first.
				if( Define.bookIndex == 0 && Define.stageIndex < 10 )
				{
					MakeItem_Throw();
					MakeItem_Common();
				}
				else
				{
					MakeItem_Common();
					MakeItem_Throw();
				}
			}
		}
		
		// Refreshes the list camera after every row has been added.
		scrollList.UpdateCamera();
	}
	
	/// <summary>
	/// Builds the common section: a category header whose second child holds the title, then the
	/// thunderbolt row and the power shot row.
	/// </summary>
	void MakeItem_Common()
	{
		IUIListObject listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Category.gameObject );
		
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.GetChild( 1 ).GetComponent<SpriteText>().Text = "スキル";
		}
		else
		{
			listItem.gameObject.transform.GetChild( 1 ).GetComponent<SpriteText>().Text = "COMMON SKILLS";
		}
		
		// thunderbolt
		listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Item.gameObject );
		UIButton but;
		but = listItem.transform.FindChild("button").GetComponent<UIButton>();
		but.type_evvetia = "item";
		but.index_evvetia = 0;
		listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( thunderbolt_cost );
		listItem.gameObject.transform.FindChild("coin_").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( thunderbolt_cost );
		// Cached so ThunderboltCountUp can refresh the count without searching the row again.
		thunderboltCountText = listItem.gameObject.transform.FindChild("count").GetComponent<SpriteText>();
		thunderboltCountText.Text = Define.thunderboltCount.ToString();
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "どっかんカミナリ";
		}
		else
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "Thunderbolt";
		}
		

		Define.SetButtonAction( ref but, null, null );
		// Routes the button through ButtonChangedDelegate on pointer release; every upgrade row is
		// wired this way.
		but.SetValueChangedDelegate( ButtonChangedDelegate );
		but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		
		//パワーショット
		listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Skill.gameObject );
		but = listItem.transform.FindChild("button").GetComponent<UIButton>();
		but.type_evvetia = "skill";
		but.index_evvetia = 0;
		
		// Maxed power shot (level 5) shows a price of "0"; otherwise the row shows the cost of the
		// next level.
		int level = Define.levelSkill[0];
		if( level > 4 )
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = "0";
		}
		else
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( powerShot_cost[ level ] );
		}
		listItem.gameObject.transform.FindChild("coin_").GetComponent<SpriteText>().Text = listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text;
		listItem.transform.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "パワーショット\nリロード スピード";
		}
		else
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "Powershot reloading speed";
		}

		
		Define.SetButtonAction( ref but, null, null );
		but.SetValueChangedDelegate( ButtonChangedDelegate );
		but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
	}
	
	[System.NonSerialized]
	public UIButton _helpButton;
	/// <summary>
	/// Builds the challenge section: health, rocket and item-drop rows, all from the skill
	/// template. Their button indexes are 0, 1 and 2, and their images are set to frames 1, 2 and
	/// 3.
	/// </summary>
	void MakeItem_Challenge()
	{
		IUIListObject listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Category.gameObject );
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.GetChild( 1 ).GetComponent<SpriteText>().Text = "チャレンジ スキル";
		}
		else
		{
			listItem.gameObject.transform.GetChild( 1 ).GetComponent<SpriteText>().Text = "Challenge SKILLS";
		}
	
		// ハート
		listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Skill.gameObject );
		UIButton but;
		but = listItem.transform.FindChild("button").GetComponent<UIButton>();
		but.type_evvetia = "Cskill";
		but.index_evvetia = 0;

		Define.SetButtonAction( ref but, null, null );
		but.SetValueChangedDelegate( ButtonChangedDelegate );
		but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "ハート";
		}
		else
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "Health";
		}
		
		int level = Define.levelSkill[1];
		if( level > 4 )
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = "0";
		}
		else
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( life_cost[ level ] );
		}
		listItem.gameObject.transform.FindChild("coin_").GetComponent<SpriteText>().Text = listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text;
		listItem.transform.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
		
		// startFrame_evvetia and SetFrame use the same value so the row image keeps this frame.
		listItem.transform.FindChild("image").GetComponent<PackedSprite>().startFrame_evvetia = 1;
		listItem.transform.FindChild("image").GetComponent<PackedSprite>().SetFrame( 0, 1 );
		

		// ロケットパワー
		listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Skill.gameObject );
		but = listItem.transform.FindChild("button").GetComponent<UIButton>();
		but.type_evvetia = "Cskill";
		but.index_evvetia = 1;

		Define.SetButtonAction( ref but, null, null );
		but.SetValueChangedDelegate( ButtonChangedDelegate );
		but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "ロケットパワー";
		}
		else
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "rocket power";
		}
		
		level = Define.levelSkill[2];
		if( level > 4 )
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = "0";
		}
		else
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( rocket_cost[ level ] );
		}
		listItem.gameObject.transform.FindChild("coin_").GetComponent<SpriteText>().Text = listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text;
		listItem.transform.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
		listItem.transform.FindChild("image").GetComponent<PackedSprite>().startFrame_evvetia = 2;
		listItem.transform.FindChild("image").GetComponent<PackedSprite>().SetFrame( 0, 2 );

		
		
		listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Skill.gameObject );
		but = listItem.transform.FindChild("button").GetComponent<UIButton>();
		but.type_evvetia = "Cskill";
		but.index_evvetia = 2;

		Define.SetButtonAction( ref but, null, null );
		but.SetValueChangedDelegate( ButtonChangedDelegate );
		but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
		
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "アイテムざくざく";
		}
		else
		{
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = "Item drop rate";
		}
		
		
		level = Define.levelSkill[3];
		if( level > 4 )
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = "0";
		}
		else
		{
			listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( item_cost[ level ] );
		}
		listItem.gameObject.transform.FindChild("coin_").GetComponent<SpriteText>().Text = listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text;
		listItem.transform.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
		listItem.transform.FindChild("image").GetComponent<PackedSprite>().startFrame_evvetia = 3;
		listItem.transform.FindChild("image").GetComponent<PackedSprite>().SetFrame( 0, 3 );

	}
	
	/// <summary>
	/// Builds one throw row per entry in V3Manager.instanse.throwObjs, with the button index, image
	/// frame and stats all taken from that entry's position. The throwObjs array and
	/// Define.levelThrow must have the same length.
	/// </summary>
	void MakeItem_Throw()
	{
		IUIListObject listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Category.gameObject );
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			listItem.gameObject.transform.GetChild( 1 ).GetComponent<SpriteText>().Text = "アップグレード";
		}
		else
		{
			listItem.gameObject.transform.GetChild( 1 ).GetComponent<SpriteText>().Text = "THROWING SKILLS";
		}
		
		// 射出系
		for( int i = 0; i < V3Manager.instanse.throwObjs.Length; i++ )
		{
			listItem = scrollList.CreateItem( V3Manager.instanse.objListItem_Throw.gameObject );
			UIButton but;
			but = listItem.transform.FindChild("button").GetComponent<UIButton>();
			but.type_evvetia = "throw";
			but.index_evvetia = i;
			
			if( i == 0 )
			{
				// Row 0 becomes the pulsing help button that Update drives in Challenge mode.
				_helpButton = but;
			}
			
			int level = Define.levelThrow[i];
			if( level > 4 )
			{
				listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = "0";
			}
			else
			{
				// Price for the next level, or "0" once the level reaches 5.
				listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( V3Manager.instanse.throwObjs[i].upgrade_cost[ level ] );
			}
			listItem.gameObject.transform.FindChild("coin_").GetComponent<SpriteText>().Text = listItem.gameObject.transform.FindChild("coin").GetComponent<SpriteText>().Text;
			listItem.transform.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
			listItem.gameObject.transform.FindChild("level").GetComponent<SpriteText>().Text = GetLevel(i, level);
			listItem.gameObject.transform.FindChild("image").GetComponent<PackedSprite>().startFrame_evvetia = i;
			listItem.gameObject.transform.FindChild("image").GetComponent<PackedSprite>().SetFrame( 0, i );
			
			string infoText = string.Empty;
			if( Define.systemLanguage == SystemLanguage.Japanese )
			{
				infoText = V3Manager.instanse.throwObjs[i].infoJap;
			}
			else
			{
				infoText = V3Manager.instanse.throwObjs[i].infoEng;
			}
			// '@' in the localized info text marks a line break.
			infoText = infoText.Replace('@' , '\n');
			listItem.gameObject.transform.FindChild("info").GetComponent<SpriteText>().Text = infoText;
			
			// In every scene and game type the button ends up wired to ButtonChangedDelegate on
			// release.
			if( Application.loadedLevelName == "Menu" )
			{
				Define.SetButtonAction( ref but, null, null );
				but.SetValueChangedDelegate( ButtonChangedDelegate );
				but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
			}
			else if( Define.gameType == GameType.Challenge || Define.gameType == GameType.Collection )
			{
				Define.SetButtonAction( ref but, null, null );
				but.SetValueChangedDelegate( ButtonChangedDelegate );
				but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
			}
			else
			{
				Define.SetButtonAction( ref but, null, null );
				but.SetValueChangedDelegate( ButtonChangedDelegate );
				but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
			}
		}
	}
	
	/// <summary>
	/// Scans every list row for the throw row with the given index, copies the template colours
	/// back onto it and rebinds its button. This assumes each row has a "button" child. For index 1
	/// it also shows level-1 values: the price upgrade_cost[1], a gauge of 0.2 and the stats for
	/// entry 0. Define.levelThrow is not changed.
	/// </summary>
	public void SetActiveThrow( int in_index)
	{
		for( int i = 0; i < scrollList.Count; i++ )
		{
			IUIListObject listItem = scrollList.GetItem(i);
			UIButton but = listItem.transform.FindChild("button").GetComponent<UIButton>();

			if( but.index_evvetia == in_index && but.type_evvetia == "throw" )
			{
				CopyColor( listItem.gameObject, V3Manager.instanse.objListItem_Throw.gameObject );
				Define.SetButtonAction( ref but, null, null );
				but.SetValueChangedDelegate( ButtonChangedDelegate );
				but.whenToInvoke = POINTER_INFO.INPUT_EVENT.RELEASE;
				
				if( in_index == 1 )
				{
					int level = 1;
					listItem.transform.FindChild("coin").GetComponent<SpriteText>().Text = ViewStore.toString_CoinCount( V3Manager.instanse.throwObjs[but.index_evvetia].upgrade_cost[ level ] );
					listItem.transform.FindChild("gauge").GetComponent<UIProgressBar>().Value = 0.2f * level;
					listItem.transform.FindChild("coin_").GetComponent<SpriteText>().Text = listItem.transform.FindChild("coin").GetComponent<SpriteText>().Text;
					listItem.transform.FindChild("level").GetComponent<SpriteText>().Text = GetLevel(but.index_evvetia, level);
				}
				
			}
		}
	}
	
	/// <summary>
	/// Copies text and sprite colours from in_from onto in_to, then recurses into children.
	/// Children are paired by index and only followed when names match at the same position. in_to
	/// needs at least as many children as in_from, because every index of in_from is read from
	/// in_to.
	/// </summary>
	private void CopyColor( GameObject in_to, GameObject in_from )
	{
		SpriteText spriteTextTo = in_to.GetComponent<SpriteText>();
		if( spriteTextTo != null )
		{
			spriteTextTo.SetColor( in_from.GetComponent<SpriteText>().color );
		}
		
		SpriteBase spriteTo = in_to.GetComponent<SpriteBase>();
		if( spriteTo != null )
		{
			spriteTo.SetColor( in_from.GetComponent<SpriteBase>().color );
		}
		
		for( int i = 0; i < in_from.transform.childCount; i++ ) 
		{
			if( in_to.transform.GetChild( i ).gameObject.name == in_from.transform.GetChild( i ).gameObject.name )
			{
				CopyColor( in_to.transform.GetChild(i).gameObject, in_from.transform.GetChild(i).gameObject );
			}
		}
	}
	
	/// <summary>
	/// Recursively sets sprite colours to in_color and darkens text to 30% of its current colour
	/// with full alpha. White (1,1,1) becomes (0.3,0.3,0.3), and a second pass would give 0.09.
	/// </summary>
	private void SetColorAll( Color in_color, GameObject in_gameObj )
	{
		SpriteText spriteText = in_gameObj.GetComponent<SpriteText>();
		if( spriteText != null )
		{
			Color col = spriteText.color * 0.3f;
			col.a = 1f;
			spriteText.SetColor( col );
		}
		
		SpriteBase sprite = in_gameObj.GetComponent<SpriteBase>();
		if( sprite != null )
		{
			sprite.SetColor( in_color );
		}
		
		for( int i = 0; i < in_gameObj.transform.childCount; i++ )
		{
			SetColorAll( in_color, in_gameObj.transform.GetChild(i).gameObject );
		}
	}
	
	/// <summary>
	/// Builds the reload, power and speed line from the stat arrays at index level - 1, clamped at
	/// 0. Levels 0 and 1 both show entry 0 and level 5 shows entry 4, so each stat array needs five
	/// entries.
	/// </summary>
	private string GetLevel( int in_index, int in_level )
	{
		in_level--;
		if( in_level < 0 )
		{
			in_level = 0;
		}
		
		if( Define.systemLanguage == SystemLanguage.Japanese )
		{
			return "リロード [#FFF000]" + V3Manager.instanse.throwObjs[in_index].upgrade_callTime[ in_level ]
			 + "[#FFFFFF] パワー [#FFF000]" + V3Manager.instanse.throwObjs[in_index].upgrade_power[ in_level ]
			 + "[#FFFFFF] スピード [#FFF000]" + V3Manager.instanse.throwObjs[in_index].speed[ in_level ];
 		}
		else
		{
			return "reload [#FFF000]" + V3Manager.instanse.throwObjs[in_index].upgrade_callTime[ in_level ]
			 + "[#FFFFFF] power [#FFF000]" + V3Manager.instanse.throwObjs[in_index].upgrade_power[ in_level ]
			 + "[#FFFFFF] speed [#FFF000]" + V3Manager.instanse.throwObjs[in_index].speed[ in_level ];
		}
	}
	
	/// <summary>
	/// Deactivates the whole view and stops the scroll list; Show reverses both.
	/// </summary>
	public void Hide()
	{
		gameObject.SetActiveRecursively( false );
		scrollList.enabled = false;
	}
	
    /// <summary>
    /// Close button handler: hides every view and restores normal time scale. Outside the menu it
    /// also returns the stage to play.
    /// </summary>
    void Colse()
    {
		V3Manager.instanse.HideAll();
		
		if( Application.loadedLevelName != "Menu" )
		{
			Define.stageStage = StageState.ePlay;
		}
		Define.timeScale = 1f;
    }
	
	/// <summary>
	/// Expects Show to have run in the Challenge fail state, because the coroutine reveals the
	/// rabbitSprite cached there.
	/// </summary>
	public void ChallengeEnd()
	{	
		StartCoroutine(State_ChallengeEnd());
	}
	
	/// <summary>
	/// Challenge result timeline on unscaled time, with UI input locked for most of it. Steps: wait
	/// 1 s, fly the cherry, add experience, fly the star, wait, reveal the rabbit, then the
	/// optional level-up view and the ranking view. After that it waits for
	/// Define.challengeModeStart, plays the optional clover effect and reloads the current stage
	/// scene.
	/// </summary>
	System.Collections.IEnumerator State_ChallengeEnd()
	{
		UIManager.instance.LockInput();
		Define.itemMaker.ReleaseAll();
		
		float timer = 0f;
		
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			if( timer > 1f )
			{
				break;
			}
			yield return 0;
		}
		
		
		timer = 0f;
		
		ViewGameUI.instanse.flyCherry.gameObject.SetActiveRecursively( true );
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			// Lerp progress is timer * 2, so the cherry reaches the cherry button at 0.5 s, when
			// the loop exits.
			ViewGameUI.instanse.flyCherry.transform.position = Vector3.Lerp( new Vector3( -121f, 41f, -7f ), V3Manager.instanse.cherryButton.transform.position + Vector3.back * 6, timer * 2f );
			if( timer > 0.5f )
			{
				break;
			}
			yield return 0;
		}
		
		if( Define.audioEnable )
		{
			AudioSource.PlayClipAtPoint( Define.player.sound_resultStar, Vector3.zero );
		}
		
		ViewGameUI.instanse.flyCherry.gameObject.SetActiveRecursively( false );
		V3Manager.instanse.StateUpdata();
		
		
		bool showLevelUp = false;
		// Distance is truncated to an int and added to experience. Reaching the threshold resets
		// experience to 0, discarding any excess, and raises the level, capped at 50. For example,
		// 80 + 35.7 gives 115; against a threshold of 100 the level rises by one and experience
		// becomes 0.
		Define.levelEx += (int)Define.challengeDistace;
		if( Define.levelEx >= V3Manager.instanse.GetNextLevelExp() )
		{
			Define.levelEx = 0;
			Define.level++;
			Define.level = Mathf.Min( Define.level, 50 );
			SaveManager.SetInt( "Level", Define.level );
			SaveManager.SetInt( "LevelExp", Define.levelEx );
			showLevelUp = true;
		}
		else
		{
			SaveManager.SetInt( "LevelExp", Define.levelEx );
		}
		
		
		timer = 0f;
		
		ViewGameUI.instanse.flyStar.gameObject.SetActiveRecursively( true );
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			ViewGameUI.instanse.flyStar.transform.position = Vector3.Lerp( new Vector3( 0f, 185f, -7f ), V3Manager.instanse.levelCountText.transform.position + Vector3.back * 6, timer * 2f );
			if( timer > 0.5f )
			{
				break;
			}
			yield return 0;
		}
		
		ViewGameUI.instanse.flyStar.gameObject.SetActiveRecursively( false );
		V3Manager.instanse.StateUpdata();
		
		if( Define.audioEnable )
		{
			AudioSource.PlayClipAtPoint( Define.player.sound_resultStar, Vector3.zero );
		}
		
		timer = 0f;
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			if( timer > 0.5f )
			{
				break;
			}
			yield return 0;
		}
		
		if( Define.audioEnable )
		{
			AudioSource.PlayClipAtPoint( Define.player.sound_good, Vector3.zero );
		}	
		
		rabbitSprite.gameObject.SetActiveRecursively( true );
		V3Manager.instanse.StateUpdata();
		
		if( showLevelUp )
		{
			// Input is unlocked while the level-up view is open so it can be dismissed, and locked
			// again once it closes.
			UIManager.instance.UnlockInput();
			timer = 0f;
			while( true )
			{
				timer += Define.deltaTimeNoScale;
				if( timer > 0.5f )
				{
					break;
				}
				yield return 0;
			}
			
			
			ViewLevelUp.instanse.Show();
			
			while( ViewLevelUp.instanse.active )
			{
				yield return 0;
			}
			UIManager.instance.LockInput();
		}
		
		UIManager.instance.UnlockInput();
		timer = 0f;
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			if( timer > 0.5f )
			{
				break;
			}
			yield return 0;
		}
		// The ranking view runs until it sets bWorkerEnd; only then are the result buttons
		// enabled.
		ViewRankingUp.instanse.Show();
		
		while( true )
		{
			if( ViewRankingUp.instanse.bWorkerEnd )
			{
				break;
			}
			yield return 0;
		}
		
		UIManager.instance.UnlockInput();
		
		ViewGameUI.instanse.buttonBack.gameObject.SetActiveRecursively( true );
		ViewGameUI.instanse.buttonRestartFail.gameObject.SetActiveRecursively( true );
		ViewGameUI.instanse.buttonRanking.gameObject.SetActiveRecursively( true );
		ViewGameUI.instanse.buttonOption.gameObject.SetActiveRecursively( true );
		
		UIManager.instance.UnlockInput();
		
		// Waits for another part of the game to set Define.challengeModeStart, then clears the
		// flag so the next challenge result waits again.
		while( true )
		{
			if( Define.challengeModeStart )
			{
				break;
			}
			yield return 0;
		}
		Define.challengeModeStart = false;
		
		if( Define.cloverMode )
		{
			Define.cloverCount--;
			SaveManager.SetInt( "Clover", Define.cloverCount );
			V3Manager.instanse.CloverStateUpdata();
			timer = 0f;
			V3Manager.instanse.cloverEffect.gameObject.SetActiveRecursively( true );
			V3Manager.instanse.cloverEffect.SetColor( Color.white );
			V3Manager.instanse.cloverEffect.transform.localScale = Vector3.one;
			// Uses the icon matching the clover count after the decrement, capped at index 4:
			// count 6 uses icon 4 and count 2 uses icon 2. clover_Icon needs at least five
			// entries.
			int index_pos = 4;
			if( Define.cloverCount < 5 )
			{
				index_pos = Define.cloverCount;
			}
			Vector3 cloverS = V3Manager.instanse.clover_Icon[ index_pos ].transform.position + new Vector3(0f,0f,-10f);
			Vector3 cloverE = ViewGameUI.instanse.buttonStart.transform.position + new Vector3(0f,0f,-10f);
			
			while( true ) 
			{
				timer += Define.deltaTimeNoScale;
				// Progress is Clamp01(timer * 2) scaled by Define.PI90 inside a sine, so the
				// effect travels from the clover icon to the start button in 0.5 s.
				V3Manager.instanse.cloverEffect.transform.position = Vector3.Lerp( cloverS, cloverE, Mathf.Sin(Mathf.Clamp01(timer*2f) * Define.PI90) );
				if( timer > 0.5f )
				{
					break;
				}
				yield return 0;
			}
			timer = 0f;
			while( true )
			{
				// Runs about a third of a second: the scale grows from 1 to 2 while alpha fades
				// from 1 to 0.
				timer += Define.deltaTimeNoScale * 3f;
				if( timer > 1f )
				{
					break;
				}
				
				V3Manager.instanse.cloverEffect.transform.localScale = Vector3.one * ( 1f + timer );
				V3Manager.instanse.cloverEffect.SetColor( new Color( 1f, 1f, 1f, 1f - timer ) );
				yield return 0;
			}
			
			if( Define.audioEnable )
			{
				AudioSource.PlayClipAtPoint( V3Manager.instanse.audioClover, Vector3.zero );
			}
			
			V3Manager.instanse.cloverEffect.gameObject.SetActiveRecursively( false );
		}
		
		V3Manager.instanse.StateUpdata();
		timer = 0f;
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			if( timer > 1f )
			{
				break;
			}
			yield return 0;
		}
		
		V3Manager.instanse.BeforeLoadScene();
		// Reloads the stage the stage manager last loaded, through the loading object.
		Define.stageLoading_Name = Define.stageManager.loadedLevelName;
		Instantiate( V3Manager.instanse.stageloadingObj );
		yield return 0;
	}
	
	/// <summary>
	/// Expects Show to have run in the success state, since the coroutine writes to the cached
	/// success row fields.
	/// </summary>
	public void StageClear( int in_saveScore, int in_getStarNum )
	{
		StartCoroutine(State_Success( in_saveScore, in_getStarNum ));
	}
	
	/// <summary>
	/// Success timeline: it clears items and animals, then reveals earned stars every 0.3 s and
	/// credits the stage coins. Finally it enables and repositions the result buttons. The score
	/// starts reduced by 1000 per star and regains 1000 as each star appears.
	/// </summary>
	System.Collections.IEnumerator State_Success( int in_saveScore, int in_getStarNum )
	{
		UIManager.instance.LockInput();
		
		if( Define.audioEnable )
		{
			AudioSource.PlayClipAtPoint( Define.player.sound_resultS, Vector3.zero );
		}
		
		Define.itemMaker.ReleaseAll();
		
		Animal[] animals = FindObjectsOfType(typeof(Animal)) as Animal[];
		foreach( Animal animal in animals )
		{
			DestroyObject( animal.gameObject );
		}
		
		// With in_saveScore 5200 and 2 stars, the text starts at 3200, then shows 4200 and 5200 as
		// the stars appear.
		int score = in_saveScore - 1000 * in_getStarNum;
		successItem_score.Text = score.ToString();
		successItem_coin.Text = Define.coinCount.ToString();
		
		float timer = 0f;
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			if( timer > 0.5f )
			{
				break;
			}
			yield return 0;
		}
		timer = 0f;
		
		
		float[] scale_star = new float[]{1f,1f,1f};
		
		int drawStar = 0;
		int starNumCount = 0;
		
		float starTimer = 0f;
		
		bool coinAdd = false;
		float endTimer = 0f;
		while( true )
		{
			timer += Define.deltaTimeNoScale;
			
			for( int i = 0; i < drawStar; i++ )
			{
				// A revealed star pops to scale 1.4 and shrinks back at 2 units per second,
				// settling at 1 after 0.2 s.
				scale_star[i] -= Define.deltaTimeNoScale * 2f;
				if( scale_star[i] < 1f )
				{
					scale_star[i] = 1f;
				}
			}
					
			starTimer += Define.deltaTimeNoScale;
			if( starTimer > 0.3f )
			{
				// drawStar counts reveal ticks, capped at 3; only the first in_getStarNum ticks
				// award a star.
				drawStar++;
				if( drawStar > 3 )
				{
					drawStar = 3;
				}
				starTimer = 0f;
				
				if( starNumCount < in_getStarNum )
				{
					score += 1000;
					successItem_score.Text = score.ToString();
					
					if( Define.audioEnable )
					{
						AudioSource.PlayClipAtPoint( Define.player.sound_resultStar, Vector3.zero );
					}
					
					scale_star[drawStar-1] = 1.4f; 
					if( starNumCount == 0 )
					{
						successItem_Star0.SetFrame( 0, 0 );
					}
					else if( starNumCount == 1 )
					{
						successItem_Star1.SetFrame( 0, 0 );
					}
					else if( starNumCount == 2 )
					{
						successItem_Star2.SetFrame( 0, 0 );
					}
				}
				starNumCount++;
				
				// Once every earned star is shown, coin crediting is armed and the counter is held
				// at in_getStarNum. With 0 stars this happens on the first tick, at 0.3 s.
				if( starNumCount >= in_getStarNum )
				{
					if( coinAdd == false )
					{
						coinAdd = true;
					}
					starNumCount = in_getStarNum;
				}
			}
			
			if( coinAdd )
			{
				endTimer += Define.deltaTimeNoScale;
				if( endTimer > 0.5f )
				{
					if( Define.audioEnable )
					{
						AudioSource.PlayClipAtPoint( Define.player.sound_good, Vector3.zero );
					}
					// The stage's coins move into the saved total and the stage count is zeroed,
					// so they are credited only once.
					Define.coinAllCount += Define.coinCount;
					SaveManager.SetInt( "Coin", Define.coinAllCount );
					Define.coinCount = 0;
					V3Manager.instanse.StateUpdata();
					break;
				}
			}
			
			successItem_Star0.transform.localScale = Vector3.one * scale_star[0];
			successItem_Star1.transform.localScale = Vector3.one * scale_star[1];
			successItem_Star2.transform.localScale = Vector3.one * scale_star[2];
			
			
			yield return 0;
		}
		UIManager.instance.UnlockInput();
		
		ViewGameUI.instanse.buttonBack.gameObject.SetActiveRecursively( true );
		ViewGameUI.instanse.buttonRestart.gameObject.SetActiveRecursively( true );
		ViewGameUI.instanse.buttonNextStage.gameObject.SetActiveRecursively( true );
		
		// ボタンを再配置
		ViewGameUI.instanse.buttonBack.transform.position		= new Vector3( -480f * ViewGameUI.instanse.GuiScale + 110, 260, -13 );
		ViewGameUI.instanse.buttonRestart.transform.position	= new Vector3( -480f * ViewGameUI.instanse.GuiScale + 110, 180, -13);
		ViewGameUI.instanse.buttonNextStage.transform.position	= new Vector3( 480f * ViewGameUI.instanse.GuiScale - 110, -260, -13 );
		ViewGameUI.instanse.buttonStop.gameObject.SetActiveRecursively( false );
	}
}
