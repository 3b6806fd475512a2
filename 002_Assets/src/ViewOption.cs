/*
 * Options panel that edits control sensitivity, axis inversion and sound. Each change is saved
 * through SaveManager at once and mirrored in Define's static fields. Start localizes the labels
 * and wires each button to a handler by name. Every handler flips or sets a value, persists it and
 * calls UpdataText to redraw the labels. Game reset asks through the shared popup, and it wipes
 * and reloads save data only on Yes.
 */
using UnityEngine;
using HSPUnity_Base;

public class ViewOption : MonoBehaviour, HSPCore.HSPRequestMappingToAccountCB {
	public static ViewOption	instanse;

	public UIButton		buttonClose;

	public SpriteText	textTitle;

	public UIButton		buttonHorz;
	public UIButton		buttonVert;
	public	SpriteText	textSensitivity;
	public SpriteText	textHorz;
	public SpriteText	textVert;

	public UISlider		sensitivity;
	public GameObject	sensitivity_nod;

	public UIButton		buttonSound;
	public UIButton		buttonGameReset;
	public UIButton		buttonHelp;

	public SpriteText	textCategory1;
	public SpriteText	textCategory2;
	public SpriteText	textSound;
	public SpriteText	textGameReset;
	public SpriteText	textHelp;

	/// <summary>
	/// Last saved sensitivity in twentieth steps; -1 matches no step from a non-negative slider
	/// value, so the first change always saves.
	/// </summary>
	int	local_controlSensitivity =-1;
	
	// Use this for initialization
	void Awake () {
		instanse =this;
	}

	// Use this for initialization
	void Start () {
		textTitle.renderer.material.renderQueue =3200;
		textSensitivity.renderer.material.renderQueue =3200;
		textHorz.renderer.material.renderQueue =3200;
		textVert.renderer.material.renderQueue =3200;
		textCategory1.renderer.material.renderQueue =3200;
		textCategory2.renderer.material.renderQueue =3200;
		textSound.renderer.material.renderQueue =3200;
		textHelp.renderer.material.renderQueue =3200;
		textGameReset.renderer.material.renderQueue =3200;

		if(Define.systemLanguage == SystemLanguage.Japanese){
			textTitle.Text ="せってい";
			textCategory1.Text ="コントロール";
			textCategory2.Text ="";

			textGameReset.Text ="ゲーム リセット";
			textHelp.Text ="ヘルプ";
		}else{
			textCategory1.Text ="Control";
			textCategory2.Text ="Common";
			textGameReset.Text ="Game Reset";
			textHelp.Text ="HELP";
		}

		Define.SetButtonAction ( ref buttonClose ,  this , "CloseChangedDelegate" );
		Define.SetButtonAction ( ref buttonHorz ,  this , "HorzDelegate" );
		Define.SetButtonAction ( ref buttonVert ,  this , "VertDelegate" );
		Define.SetButtonAction ( ref buttonSound ,  this , "SoundDelegate" );
		Define.SetButtonAction ( ref buttonGameReset ,  this , "GameResetDelegate" );
		Define.SetButtonAction ( ref buttonHelp ,  this , "HelpDelegate" );
		sensitivity.SetValueChangedDelegate( SensitivityDelegate );
	}
	
	// Unlock all stages
	void UnlockAllStages() {
		for(int i =0 ; i < Define.bookNum ; ++i){
			// unlock book
			Define.saveBookState[i] = 2;
			SaveManager.SetInt("BookState" + i , Define.saveBookState[i]);

			// unlock stages
			for(int j =0 ; j < Define.MaxStageCount ; ++j){
				// Only negative states are raised to 0 with score 0, so stages already played keep
				// their state and score.
				if(SaveManager.GetInt("StageState" + i + "_" + j) < 0){
					Define.saveStageState[i,j] = 0;
					SaveManager.SetInt("StageState" + i + "_" + j , Define.saveStageState[i,j]);
					SaveManager.SetInt("StageScore" + i + "_" + j , 0 );
				}
			}
		}

		V3Manager.instanse.StateUpdata();

		// The Menu and BookSelect instances are refreshed only in the Menu scene.
		if(Application.loadedLevelName == "Menu"){
			Menu.instanse.RefreshMenu();
			BookSelect.instanse.Reflesh();
		}
	}

    /// <summary>
    /// Account-mapping callback; it only logs whether the result succeeded.
    /// </summary>
    public void OnIdpIDMap(HSPResult result)
    {
        Debug.Log("----------------- OnIdpIDMap  " + result.IsSuccess());
    }

    void SensitivityDelegate( IUIObject obj ){
		// The slider value is doubled, so 0.53 gives a sensitivity of 1.06.
		Define.controlSensitivity =sensitivity.Value *2.0f;
		// Saves only when the twentieth step changes: 1.06 gives step 21, and a drag to 1.08,
		// still step 21, writes nothing.
		if(local_controlSensitivity != (int)(Define.controlSensitivity *20.0f)){
			local_controlSensitivity = (int)(Define.controlSensitivity *20.0f);
			SaveManager.SetFloat("ControlSensitivity" ,Define.controlSensitivity);
			
			UpdataText();
		}
	}
	void CloseChangedDelegate(){
		V3Manager.instanse.Hide(V3ViewState.eOption);
	}
	void HorzDelegate(){
		Define.control_Invert_X = !Define.control_Invert_X;
		// The flag is stored as 1 or 0.
		SaveManager.SetInt("ControlInvert_X" ,Define.control_Invert_X ? 1:0);
		UpdataText();
	}
	void VertDelegate(){
		Define.control_Invert_Y = !Define.control_Invert_Y;
		SaveManager.SetInt("ControlInvert_Y" ,Define.control_Invert_Y ? 1:0);
		UpdataText();
	}
	void SoundDelegate(){
		Define.audioEnable = !Define.audioEnable;
		if( Define.audioEnable ){
				// on
			UIManager.instance.audioEnable =Define.audioEnable;
			// In the Menu scene a BGM object is created only if none tagged BGM exists, and
			// DontDestroyOnLoad keeps it across scene loads.
			if( Application.loadedLevelName == "Menu" && GameObject.FindWithTag( "BGM" )==null ){
				GameObject gob =Instantiate( Menu.instanse.menuBGMAudio, Vector3.zero , Quaternion.identity ) as GameObject;
				DontDestroyOnLoad ( gob );
			}
		}else{
				// off
			UIManager.instance.audioEnable =Define.audioEnable;
			// Turning sound off destroys the tagged BGM object if one is found.
			GameObject gob =GameObject.FindWithTag( "BGM" );
			if( gob ){
				DestroyObject ( gob );
			}
		}
		SaveManager.SetInt("AudioEnable" ,Define.audioEnable ? 1:0);

		UpdataText();
	}

	void PopupDelegate_GameReset( PopupButtonType ptr ){
		// Only Yes resets; any other button leaves the data untouched.
		if( ptr == PopupButtonType.eYes ){
			// game reset
			
			SaveManager.DeleteAll();
			// After every saved key is deleted, data is reloaded, clover data is re-initialised in
			// clover mode, and state and menus are refreshed from it.
			V3Manager.instanse.LoadSaveData();
			
			if(Define.cloverMode){
				ViewRanking.instanse.CloverInit();
			}
			
			V3Manager.instanse.StateUpdata();
			
			if(Application.loadedLevelName == "Menu"){
				Menu.instanse.RefreshMenu();
				BookSelect.instanse.Reflesh();
			}
		}
	}
	void HelpDelegate(){
		// Opens the help page in a web view through the HSP UI launcher.
		HSPUiUri uri =HSPUiFactory.GetUiUri ("webview");
		uri.SetParameter( "weburl", V3Manager._urlHelp );
		HSPUiLauncher.GetInstance().Launch (uri);
	}
	/// <summary>
	/// Only asks; the reset itself runs later in PopupDelegate_GameReset.
	/// </summary>
	void GameResetDelegate(){
		// Reset game
		ViewPopup.instanse.ShowYesNo(V3Manager._GameReset ,new ViewPopupDelegate( PopupDelegate_GameReset ));

		UpdataText();
	}

	/// <summary>
	/// Rebuilds every label from Define; the bracketed hex codes colour the value, one colour for
	/// On and another for Off.
	/// </summary>
	void UpdataText(){
		if(Define.systemLanguage == SystemLanguage.Japanese){
			// Shown in tenths: a sensitivity of 1.06 displays as 10.
			textSensitivity.Text ="コントロール感度 [#FFF000]" + ((int)(Define.controlSensitivity *10.0f)).ToString();
			if( Define.control_Invert_X ){
				textHorz.Text ="左右反転 [#FF0000]オン";
			}else{
				textHorz.Text ="左右反転 [#FFF000]オフ";
			}
			if( Define.control_Invert_Y ){
				textVert.Text ="上下反転 [#FF0000]オン";
			}else{
				textVert.Text ="上下反転 [#FFF000]オフ";
			}
			if( Define.audioEnable ){
				textSound.Text ="サウンド [#FF0000]オン";
			}else{
				textSound.Text ="サウンド [#FFF000]オフ";
			}
		}else{
			textSensitivity.Text ="Control Sensitivity [#FFF000]" + ((int)(Define.controlSensitivity *10.0f)).ToString();
			if( Define.control_Invert_X ){
				textHorz.Text ="Horz. Invert [#FF0000]On";
			}else{
				textHorz.Text ="Horz. Invert [#FFF000]Off";
			}
			if( Define.control_Invert_Y ){
				textVert.Text ="Vert. Invert [#FF0000]On";
			}else{
				textVert.Text ="Vert. Invert [#FFF000]Off";
			}
			if( Define.audioEnable ){
				textSound.Text ="Sound [#FF0000]On";
			}else{
				textSound.Text ="Sound [#FFF000]Off";
			}
		}
	}

	public void Show(){
		gameObject.SetActiveRecursively( true );
		
		// Inverse of the handler's doubling, so 1.06 sets the slider to 0.53.
		sensitivity.Value = Define.controlSensitivity /2.0f;
		sensitivity.UpdateCamera();

		UpdataText();

		// Game reset is offered only in the Menu scene.
		if(Application.loadedLevelName != "Menu") {
			buttonGameReset.gameObject.SetActiveRecursively( false );
		}

		// Parents the marker to the slider's knob so it moves with the knob, placed 3 units along
		// local -z.
		sensitivity_nod.transform.parent = sensitivity.transform.FindChild( "scroll - Knob" ).transform;
		sensitivity_nod.transform.localPosition =Vector3.back *3.0f;
	}
	public void Hide(){
		gameObject.SetActiveRecursively( false );
	}
}
