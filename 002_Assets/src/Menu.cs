using UnityEngine;

public class Menu : MonoBehaviour {
	public static Menu		instanse;
	
	public UIButton		buttonPlay;
	public UIButton		buttonChallenge;
	public UIButton		buttonCollection;
	public UIButton		buttonOption;
	public UIButton		buttonUpgrade;
	public UIButton		buttonExit;
	public UIButton		buttonCredits;
	public PackedSprite	challengeLock;
	
	public GameObject	menuBGMAudio;
	
	void Awake () {
		instanse = this;
		
		if( Define.startMenuState == MenuState.eMenu ) {
			transform.position = Vector3.zero;
		} else {
			transform.position = Vector3.up*3000.0f;
		}
	}
	
	void Start () {
		SetButton(ref buttonPlay, Define._play, "PlayButton");
		SetButton(ref buttonChallenge, Define._Challenge, "ChallengeButton");
		SetButton(ref buttonCollection, Define._Collection, "CollectionButton");
		SetButton(ref buttonOption, Define._option, "OptionButton");
		SetButton(ref buttonUpgrade, Define._upgrade, "UpgradeButton");
		SetButton(ref buttonExit, Define._exit, "ExitButton");
		SetButton(ref buttonCredits, Define._credits, "CreditsButton");
		
		RefreshMenu();
		
		if(Define.audioEnable && GameObject.FindWithTag("BGM") == null) {
			GameObject bgm = Instantiate(menuBGMAudio, Vector3.zero, Quaternion.identity) as GameObject;
			DontDestroyOnLoad(bgm);
		}
	}
	
	// Android's back key asks to end the game, once until the popup is answered
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && Define.bQuit_Window == false) {
			Define.bQuit_Window = true;
			ExitButton();
		}
	}
	
	void SetButton(ref UIButton in_button, string in_text, string in_method) {
		in_button.transform.FindChild("text").GetComponent<SpriteText>().Text = in_text;
		Define.SetButtonAction(ref in_button, this, in_method);
	}
	
	// Challenge opens once chapter 2 is cleared
	bool ChallengeLocked() {
		return Define.saveBookState[1] < 2;
	}
	
	public void RefreshMenu() {
		challengeLock.gameObject.SetActiveRecursively(ChallengeLocked());
	}
	
	public static void SwitchMenu(MenuState in_state) {
		Define.startMenuState = in_state;
		
		instanse.transform.position = (in_state == MenuState.eMenu) ? Vector3.zero : Vector3.up * 3000.0f;
		BookSelect.instanse.transform.position = (in_state == MenuState.eChapter) ? Vector3.zero : Vector3.up * 3000.0f;
		LevelSelect.instanse.transform.position = (in_state == MenuState.eStage) ? Vector3.zero : Vector3.up * 3000.0f;
		
		V3Manager.instanse.cherryWindow.gameObject.SetActiveRecursively(in_state == MenuState.eChapter);
		if(in_state == MenuState.eChapter) {
			BookSelect.instanse.Reflesh();
		} else if(in_state == MenuState.eStage) {
			LevelSelect.instanse.Reflesh();
		}
	}
	
	void LoadScene(string in_name) {
		Define.stageLoading_Name = in_name;
		Instantiate(V3Manager.instanse.stageloadingObj);
	}
	
	void PlayButton() {
		SwitchMenu(MenuState.eChapter);
	}
	
	void ChallengeButton() {
		if(ChallengeLocked()) {
			ViewPopup.instanse.ShowOk(V3Manager._ChallengeLock, null);
		} else if(SaveManager.HasKey("EndChallengeTu") == false) {
			LoadScene("ChallengeTu");
		} else {
			Define.showChallengeRanking = true;
			LoadScene("Challenge");
		}
	}
	
	void CollectionButton() {
		LoadScene("Collection");
	}
	
	void OptionButton() {
		V3Manager.instanse.Show(V3ViewState.eOption);
	}
	
	void UpgradeButton() {
		V3Manager.instanse.Show(V3ViewState.eUpgrade);
	}
	
	void CreditsButton() {
		LoadScene("Credit");
	}
	
	void ExitButton() {
		ViewPopup.instanse.ShowYesNo(V3Manager._Quit, PopupDelegate_Quit);
	}
	
	void PopupDelegate_Quit(PopupButtonType ptr) {
		Define.bQuit_Window = false;
		if(ptr == PopupButtonType.eYes) {
			Application.Quit();
		}
	}
}
