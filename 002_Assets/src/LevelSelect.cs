/*
 * Builds and repaints the stage select screen: a 3x4 grid of buttons cloned from itemObj, one per
 * stage of the current book. Each button shows its stage type, a lock, NEW or star state from
 * Define.saveStageState, and two medal icons from SaveManager keys. Start lays out and fills the
 * grid, Reflesh repaints the stored buttons in place, and SelectButton turns the pressed button's
 * index into a scene load.
 */
using System;

using UnityEngine;

[Serializable]
public class StageInfo
{
	public StageType	type;
	/// <summary>
	/// eMaxNum means the stage has no medal in that slot, and its icon is hidden.
	/// </summary>
	public MedalType	medalType0 = MedalType.eMaxNum;
	public MedalType	medalType1 = MedalType.eMaxNum;
}

public class LevelSelect : MonoBehaviour {
	/// <summary>
	/// Set in Awake so that other code can reach the current instance.
	/// </summary>
	public static LevelSelect		instanse;

	public SimpleSprite		spriteBack;
	public SpriteText		textTitle;
	public UIButton			buttonBack;

	public UIButton			itemObj;
	
	public SpriteText text1;
	public SpriteText	text2;
	public SpriteText	text3;
	public SpriteText	text4;

	/// <summary>
	/// Needs at least 12 entries for each book up to the current bookIndex, since book b reads
	/// entries 12b to 12b+11.
	/// </summary>
	public StageInfo[]	stageInfo;
	private float 	fTestFloat = 0f;
	private float 	fTestFloat2 = 0f;
	
	public GUISkin	mySkin;
	
	public GameObject	buttonAudio;
	public GameObject	menuBGMAudio;
	
	public Font		eng;
	
	public SpriteManager2	spriteScore;
	public Texture			starGUI;
	public Texture			starEmptyGUI;
	
	public Texture[]		infoStage;
	
	Matrix4x4		guiMatrix;
	
	SpriteManager2	spriteManager;
	Sprite2			spriteBackground		= null;
	Sprite2			spriteLevelSelect		= null;

	float	startX;

	Vector2		scrollPosition = Vector2.zero;
	
	Color		downAllColor		= new Color32(0xa0,0x8a,0x4a,0xff);
	Color		quickQuickColor		= new Color32(0xa0,0x8a,0x4a,0xff);
	Color		defenceColor		= new Color32(0xa0,0x8a,0x4a,0xff);
	Color		bossColor		= new Color32(0xa0,0x8a,0x4a,0xff);
	
	/// <summary>
	/// Kept from Start so that Reflesh can update the same buttons, indexed as rows by columns.
	/// </summary>
	UIButton[,]	buttonList = new UIButton[3,4];
	
	void Awake () {
		instanse = this;
		
		// Outside the stage menu the screen is placed 3000 units above the origin.
		if( Define.startMenuState == MenuState.eStage ) {
			transform.position = Vector3.zero;
		} else {
			transform.position = Vector3.up*3000.0f;
		}
	}
	
	void Start () {
		// Width scale relative to a 3:2 screen: 960x640 gives 1, and 1136x640 gives about 1.18,
		// which pushes the Back button further left.
		float	widthScale = Define.screenWidth / Define.screenHeight / 1.5f;
		
		// Sets the field; the local startX declared below is a separate variable used for the
		// grid.
		this.startX = 480.0f * widthScale;
		
		
		Texture	tex = spriteBack.renderer.material.mainTexture;
		spriteBack.Setup(1140.0f, 640.0f, new Vector2(0.0f, tex.height), new Vector2(tex.width, tex.height));
		
		if(Define.systemLanguage == SystemLanguage.Japanese) {
			textTitle.Text = "ステージ";
		
			text1.Text = "パタポコしろ！";
			text2.Text = "壁をまもれ！";
			text3.Text = "りんごはやうち！";
			text4.Text = "ボスをたおせ！";
		} else {
			textTitle.Text = "Stage";
		
			text1.Text = "DOWN THEM ALL";
			text1.transform.localScale = new Vector3(0.9f, 1.3f, 1.0f);
			text2.Text = "DEFENCE MODE";
			text3.Text = "QUICK QUICK QUICK";
			text3.transform.localScale = new Vector3(0.7f, 1.3f, 1.0f);
			text4.Text = "GIANT BOSS  ";
		}
		
		// At a widthScale of 1 the button sits at x = -370.
		buttonBack.transform.localPosition = new Vector3(-480.0f * widthScale + 110.0f, 260.0f, 40.0f);
		
		if(Define.systemLanguage == SystemLanguage.Japanese) {
			buttonBack.transform.FindChild("text").GetComponent<SpriteText>().Text = "バック";
		} else {
			buttonBack.transform.FindChild("text").GetComponent<SpriteText>().Text = "Back";
		}
		Define.SetButtonAction(ref buttonBack, this, "Back");


		float	itemWidth	= 180.0f;
		float	itemHeight	= 140.0f;
		// Four columns 180 apart and centred on zero: x = -270, -90, 90, 270, with rows at y = 60,
		// -80, -220.
		float	startX		= -itemWidth*1.5f;
		float	startY		= 60.0f;
		
		// index counts 1 to 12 within the book and addresses saveStageState; buildIndex is the
		// global number shown on the button, so book 1 runs from 13 to 24.
		int		index		= 1;
		int		buildIndex	= 1 + Define.bookIndex*12;
		for( int i=0 ; i<3 ; i++ ) {
			for( int n=0 ; n<4 ; n++ ) {
				UIButton	stageObj = Instantiate(itemObj) as UIButton;
				
				buttonList[i, n] = stageObj;
				stageObj.gameObject.transform.parent = transform;
				stageObj.gameObject.transform.localPosition = new Vector3(startX+itemWidth*n, startY-itemHeight*i, 0.0f);
				
				// The button carries its in-book index for SelectButton.
				stageObj.index_evvetia = index;
				Define.SetButtonAction(ref stageObj, this, "SelectButton");
				
				// The info sprite frame follows the stage type in the order DownAll, Defence,
				// QuickQuick, Boss; any other type leaves the frame as cloned.
				if(stageInfo[buildIndex-1].type == StageType.eDownAll) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 0);
				} else if(stageInfo[buildIndex-1].type == StageType.eDefence) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 1);
				} else if(stageInfo[buildIndex-1].type == StageType.eQuickQuick) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 2);
				} else if(stageInfo[buildIndex-1].type == StageType.eBoss) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 3);
				}
				
				// A negative save state locks the stage, 0 shows NEW!, and a positive value is
				// used directly as the star sprite frame.
				if(Define.saveStageState[Define.bookIndex, index-1] < 0) {
					stageObj.transform.FindChild("back").GetComponent<PackedSprite>().SetFrame(0, 1);
					stageObj.transform.FindChild("text").gameObject.SetActiveRecursively(false);
					stageObj.transform.FindChild("star").gameObject.SetActiveRecursively(false);
				} else {
					stageObj.transform.FindChild("back").GetComponent<PackedSprite>().SetFrame(0, 0);
					
					stageObj.transform.FindChild("text").GetComponent<SpriteText>().SetCharacterSize(62.0f);
					if(Define.saveStageState[Define.bookIndex, index-1]== 0) {
						stageObj.transform.FindChild("text").GetComponent<SpriteText>().Text = "NEW!";
						stageObj.transform.FindChild("text").localScale = new Vector3(0.9f, 1,1);
					} else {
						stageObj.transform.FindChild("text").GetComponent<SpriteText>().Text = buildIndex.ToString();
						stageObj.transform.FindChild("star").GetComponent<PackedSprite>().SetFrame(0, Define.saveStageState[Define.bookIndex, index-1]);
					}
				}
				
				// The medal key is M plus the enum name: frame 0 is used when the save has that
				// key, frame 1 otherwise.
				if(stageInfo[buildIndex-1].medalType0 != MedalType.eMaxNum) {
					string	medalKey = "M" + stageInfo[buildIndex-1].medalType0.ToString();
					if(SaveManager.HasKey(medalKey)) {
						stageObj.transform.FindChild("medal0").GetComponent<PackedSprite>().SetFrame(0, 0);
					} else {
						stageObj.transform.FindChild("medal0").GetComponent<PackedSprite>().SetFrame(0, 1);
					}
				} else {
					stageObj.transform.FindChild("medal0").gameObject.SetActiveRecursively(false);
				}
				if(stageInfo[buildIndex-1].medalType1 != MedalType.eMaxNum) {
					string	medalKey = "M" + stageInfo[buildIndex-1].medalType1.ToString();
					if(SaveManager.HasKey(medalKey)) {
						stageObj.transform.FindChild("medal1").GetComponent<PackedSprite>().SetFrame(0, 0);
					} else {
						stageObj.transform.FindChild("medal1").GetComponent<PackedSprite>().SetFrame(0, 1);
					}
				} else {
					stageObj.transform.FindChild("medal1").gameObject.SetActiveRecursively(false);
				}

				buildIndex++;
				index++;
			}
		}
		
		// Clears every help view counter each time this screen starts.
		for(int i=0 ; i < Define.helpViewCount.Length ; i++) {
			Define.helpViewCount[i] = 0;
		}
	}
	
	void SelectButton() {
		// Reads the 1-based index from the static UIButton field, and locked stages ignore the
		// press.
		if(Define.saveStageState[Define.bookIndex, (UIButton.index_static_evvetia-1)] < 0)	return;
		
		Define.stageIndex = (UIButton.index_static_evvetia-1);
		// The first stage of book 0 loads the Intro scene directly. Any other stage builds a scene
		// name from the book and the in-book index, so book 2, index 5 gives s2_5, and spawns the
		// loading object.
		if(Define.stageIndex == 0 && Define.bookIndex == 0) {
			Application.LoadLevel("Intro");
		}
		else {
			Define.stageLoading_Name = "s" + Define.bookIndex + "_" + UIButton.index_static_evvetia;
			Instantiate(V3Manager.instanse.stageloadingObj);
		}
	}
	
	/// <summary>
	/// Repaints the buttons kept from Start with the current book and save data. Unlike Start, it
	/// reactivates the text, star and medal objects, since an earlier pass may have hidden them,
	/// and it resets the star frame to 0 for a new stage.
	/// </summary>
	public void Reflesh() {
		int		index = 1;
		int		buildIndex = 1 + Define.bookIndex*12;
		for(int nIndex = 0 ; nIndex < 3 ; nIndex++) {
			for(int mIndex = 0 ; mIndex < 4 ; mIndex++) {
				UIButton	stageObj = buttonList[nIndex, mIndex];
				if(stageInfo[buildIndex-1].type == StageType.eDownAll) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 0);
				} else if(stageInfo[buildIndex-1].type == StageType.eDefence) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 1);
				} else if(stageInfo[buildIndex-1].type == StageType.eQuickQuick) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 2);
				} else if(stageInfo[buildIndex-1].type == StageType.eBoss) {
					stageObj.transform.FindChild("info").GetComponent<PackedSprite>().SetFrame(0, 3);
				}
				
				if(Define.saveStageState[Define.bookIndex, index-1] < 0) {
					stageObj.transform.FindChild("back").GetComponent<PackedSprite>().SetFrame(0, 1);
					stageObj.transform.FindChild("text").gameObject.SetActiveRecursively(false);
					stageObj.transform.FindChild("star").gameObject.SetActiveRecursively(false);
				} else {
					stageObj.transform.FindChild("back").GetComponent<PackedSprite>().SetFrame(0, 0);
					stageObj.transform.FindChild("text").gameObject.SetActiveRecursively(true);
					stageObj.transform.FindChild("star").gameObject.SetActiveRecursively(true);
					
					stageObj.transform.FindChild("text").GetComponent<SpriteText>().SetCharacterSize(62.0f);
					if(Define.saveStageState[Define.bookIndex, index-1] == 0) {
						stageObj.transform.FindChild("text").GetComponent<SpriteText>().Text = "NEW!";
						stageObj.transform.FindChild("text").localScale = new Vector3(0.9f, 1,1);
						
						stageObj.transform.FindChild("star").GetComponent<PackedSprite>().SetFrame(0, 0);
					} else {
						stageObj.transform.FindChild("text").GetComponent<SpriteText>().Text = buildIndex.ToString();
						stageObj.transform.FindChild("star").GetComponent<PackedSprite>().SetFrame(0, Define.saveStageState[Define.bookIndex, index-1]);
					}
				}
				
				if(stageInfo[buildIndex-1].medalType0 != MedalType.eMaxNum) {
					stageObj.transform.FindChild("medal0").gameObject.SetActiveRecursively(true);
					string	medalKey = "M" + stageInfo[buildIndex-1].medalType0.ToString();
					if(SaveManager.HasKey(medalKey)) {
						stageObj.transform.FindChild("medal0").GetComponent<PackedSprite>().SetFrame(0, 0);
					} else {
						stageObj.transform.FindChild("medal0").GetComponent<PackedSprite>().SetFrame(0, 1);
					}
				} else {
					stageObj.transform.FindChild("medal0").gameObject.SetActiveRecursively(false);
				}
				if(stageInfo[buildIndex-1].medalType1 != MedalType.eMaxNum) {
					stageObj.transform.FindChild("medal1").gameObject.SetActiveRecursively(true);
					string	medalKey = "M" + stageInfo[buildIndex-1].medalType1.ToString();
					if(SaveManager.HasKey(medalKey)) {
						stageObj.transform.FindChild("medal1").GetComponent<PackedSprite>().SetFrame(0, 0);
					} else {
						stageObj.transform.FindChild("medal1").GetComponent<PackedSprite>().SetFrame(0, 1);
					}
				} else {
					stageObj.transform.FindChild("medal1").gameObject.SetActiveRecursively(false);
				}

				buildIndex++;
				index++;
			}
		}
	}
	
	void Back() {
		// Returns to the chapter menu.
		Menu.SwitchMenu(MenuState.eChapter);
	}
}
