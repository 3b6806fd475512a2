/*
 * Level-up panel reached through a static instance. Start sets its localized text and hides it.
 * Show refills clovers in clover mode or adds a thunderbolt otherwise, shows the level, slides the
 * panel in and plays a sound.
 */
using UnityEngine;

public class ViewLevelUp : MonoBehaviour {
	public static ViewLevelUp	instanse;

	public UIButton		buttonClose;
	public SpriteText	textMessage;
	public SpriteText	textLevel;
	public AudioClip	audioClip;

    // Use this for initialization
    void Awake() {
		instanse =this;
	}

	// Use this for initialization
	void Start () {
		// Queue 3202 draws this text after materials with lower queues.
		textMessage.renderer.material.renderQueue =3202;
		textLevel.renderer.material.renderQueue =3202;

		if(Define.systemLanguage == SystemLanguage.Japanese){
			textMessage.Text ="レベル アップ !!!";
		}else{
			textMessage.Text ="LEVEL UP !!!";
		}

		gameObject.SetActiveRecursively(false);
		Define.SetButtonAction ( ref buttonClose ,  this , "ButtonClose" );
	}
	void ButtonClose(){
		gameObject.SetActiveRecursively(false);
	}
	public void Show() {
		if(Define.cloverMode){
			// Only counts below 5 are raised to 5, and only then is the reload timer zeroed; a
			// count of 5 or more is left unchanged.
			if(Define.cloverCount < 5){
				Define.cloverCount =5;
				SaveManager.SetInt("Clover" ,Define.cloverCount);

				V3Manager.instanse.cloverReloadTime =0;
				SaveManager.SetLong("CloverTimer" , V3Manager.instanse.cloverReloadTime);

				V3Manager.instanse.CloverStateUpdata();
			}
		}
		textLevel.Text =Define.level.ToString();

		gameObject.SetActiveRecursively(true);
		// Slides from y -30 to 0 at depth -60 over 0.3 seconds, easing out.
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

		// The clip plays only while sound is enabled.
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(audioClip, Vector3.zero);
		}

		if (!Define.cloverMode) {
			Define.thunderboltCount++;
			SaveManager.SetInt("Thunderbolt", Define.thunderboltCount);
			ViewUpgrade.instanse.ThunderboltCountUp();
		}
	}
}
