/*
 * Modal popup shared through a static instance, with Yes, No, OK and Close buttons. Each public
 * Show variant sets the text size, calls the private Show, then hides the buttons it does not use.
 * The private Show pauses the game by zeroing Time.timeScale and stores one delegate, which each
 * button calls with its own type. Hide restores time only if this popup did the pausing.
 */
using UnityEngine;

public class ViewPopup : MonoBehaviour {
	public static ViewPopup	instanse;
	
	public UIButton	buttonYes;
	public UIButton	buttonNo;
	public UIButton	buttonOK;
	public UIButton	buttonClose;
	
	public SpriteText	textMessage;
	
	/// <summary>
	/// When false, Yes calls the delegate but leaves the popup open; No, OK and Close always hide.
	/// </summary>
	private bool				noDelegateHide =true;
	/// <summary>
	/// True when this popup set timeScale to 0 and so must set it back to 1.
	/// </summary>
	private bool				timeScale =true;
	private ViewPopupDelegate	popupDelegate;
	
    // Use this for initialization
    void Awake() {
		instanse =this;
	}

	// Use this for initialization
	void Start () {
		
		if(Define.systemLanguage == SystemLanguage.Japanese){
			buttonYes.transform.FindChild("info").GetComponent<SpriteText>().Text ="はい";
			buttonNo.transform.FindChild("info").GetComponent<SpriteText>().Text ="いいえ";
			buttonOK.transform.FindChild("info").GetComponent<SpriteText>().Text ="確認";
		}else{
			buttonYes.transform.FindChild("info").GetComponent<SpriteText>().Text ="YES";
			buttonNo.transform.FindChild("info").GetComponent<SpriteText>().Text ="NO";
			buttonOK.transform.FindChild("info").GetComponent<SpriteText>().Text ="OK";
		}
		Define.SetButtonAction ( ref buttonYes,  this , "ButtonYes" );
		Define.SetButtonAction ( ref buttonNo,   this , "ButtonNo" );
		Define.SetButtonAction ( ref buttonOK,   this , "ButtonOk" );
		Define.SetButtonAction ( ref buttonClose,this , "ButtonClose" );
		
		gameObject.SetActiveRecursively(false);
		
		// sharedMaterial changes the material for every renderer that uses it, not only this
		// button.
		buttonYes.renderer.sharedMaterial.renderQueue =3201;
		buttonYes.transform.FindChild("info").renderer.material.renderQueue =3202;
		buttonNo.transform.FindChild("info").renderer.material.renderQueue =3202;
		buttonOK.transform.FindChild("info").renderer.material.renderQueue =3202;
		textMessage.renderer.material.renderQueue =3202;
	}
	
	/// <summary>
	/// Hides Yes, No and OK, leaving only Close, and moves the message down to y 0.
	/// </summary>
	public void ShowNoButton( string in_message ,ViewPopupDelegate in_delegate , float in_size  ){
		textMessage.SetCharacterSize(in_size);
		Show( in_message , in_delegate );
		buttonYes.gameObject.SetActiveRecursively(false);
		buttonNo.gameObject.SetActiveRecursively(false);
		buttonOK.gameObject.SetActiveRecursively(false);
		textMessage.transform.localPosition =new Vector3( 0,0,-3 );
	}
	public void ShowOk( string in_message ,ViewPopupDelegate in_delegate = null ){
		textMessage.SetCharacterSize(56.0f);
		Show( in_message , in_delegate );
		buttonYes.gameObject.SetActiveRecursively(false);
		buttonNo.gameObject.SetActiveRecursively(false);
	}
	public void ShowYesNo( string in_message ,ViewPopupDelegate in_delegate ){
		textMessage.SetCharacterSize(56.0f);
		Show( in_message , in_delegate );
		buttonOK.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Set after Show, since Show resets it to true.
	/// </summary>
	public void ShowYesNoExit( string in_message ,ViewPopupDelegate in_delegate ){
		textMessage.SetCharacterSize(56.0f);
		Show( in_message , in_delegate );
		noDelegateHide = false;
		buttonOK.gameObject.SetActiveRecursively(false);
	}

	private void Show( string in_message ,ViewPopupDelegate in_delegate ){
		noDelegateHide =true;
		// Message sits at y 52; ShowNoButton moves it to 0 afterwards.
		textMessage.transform.localPosition =new Vector3( 0,52,-3 );
		
		timeScale =true;
		// If the game is already paused, the pause is left as it is and Hide will not resume it.
		if(Time.timeScale ==0.0f){
			timeScale =false;
		}else{
			Time.timeScale =0.0f;
		}
		
		gameObject.SetActiveRecursively(true);
		textMessage.Text = in_message;
		// Replaces any earlier delegate; the buttons skip a null one.
		popupDelegate = in_delegate;
		AnimatePosition.Do(
			gameObject,
			EZAnimation.ANIM_MODE.FromTo,
			new Vector3 ( 0, -30.0f , -60.0f ),
			new Vector3 ( 0, 0.0f , -60.0f ),
			EZAnimation.expOut ,
			0.3f ,
			0.0f ,
			null ,
			null
			);
	}
	void Hide(){
		if(timeScale){
			Time.timeScale =1.0f;
		}
		gameObject.SetActiveRecursively(false);
	}

	void ButtonYes(){
		if(popupDelegate != null){
			popupDelegate( PopupButtonType.eYes );
		}
		if(noDelegateHide){
			Hide();
		}
	}
	void ButtonNo(){
		if(popupDelegate != null){
			popupDelegate( PopupButtonType.eNo );
		}
		Hide();
	}
	void ButtonOk(){
		if(popupDelegate != null){
			popupDelegate( PopupButtonType.eOk );
		}
		Hide();
	}
	void ButtonClose(){
		if(popupDelegate != null){
			popupDelegate( PopupButtonType.eClose );
		}
		Hide();
	}
}
