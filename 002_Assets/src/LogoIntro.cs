/*
 * Shows the intro logo and then loads the Menu scene. Awake turns off autorotation, and Start runs
 * only the second state. That state fades the background to white, waits until Define.serverPass
 * is set, updates a prefs flag from the account state on devices, then loads Menu. The first state
 * chains into it after 0.5 s, and the third fades and loads Menu by itself.
 */
using UnityEngine;
using System.Collections;

public class LogoIntro : MonoBehaviour {
	
	public Texture	introTexture_1;
	public Texture	introTexture_2;
	public Texture	introTexture_3;
	float alpha = 0;
	
	void Awake()
	{
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		
		Screen.autorotateToLandscapeLeft = false;
		Screen.autorotateToLandscapeRight = false;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
	}
	
	void Start () {
		StartCoroutine( State_ChangeTexture_2() );
	}
	
	IEnumerator State_ChangeTexture_1() {
		Camera.mainCamera.backgroundColor = Color.black;
		guiTexture.texture = introTexture_1;
		transform.position = new Vector3(0.5f, 0.5f, 0.0f);
		transform.localScale = new Vector3(800.0f/Screen.width, 1.0f);
		
		yield return new WaitForSeconds(0.5f);
		
		// Hands over to the second state after half a second.
		StartCoroutine( State_ChangeTexture_2() );
	}
	
	IEnumerator State_ChangeTexture_2() {
		guiTexture.texture = introTexture_2;
		transform.position = new Vector3(0.5f, 0.53f, 0.0f);
		float	ratio = ((float)Screen.width) / ((float)Screen.height);
		// Y scales with the aspect ratio to keep the logo's shape: 960x640 gives 0.222.
		transform.localScale = new Vector3(0.4f, 0.148f*ratio, 1.0f);
	
		float timer = 0;
		while(true) {
			timer += Define.deltaTime;
			// Clamp01(timer*1.5) reaches 1 at about 0.67 s, while the loop runs until 1.5 s.
			Camera.mainCamera.backgroundColor = Color.Lerp(Color.black, Color.white, Mathf.Clamp01(timer*1.5f));
			guiTexture.color = Color.Lerp(Color.black, new Color(0.5f, 0.5f, 0.5f, 1.0f), Mathf.Clamp01(timer*1.5f));
		    
		    if(timer > 1.5f)	break;
		    yield return 0;
		}
		
		while(true) {
			// Polls once per frame, with no time limit.
			if(Define.serverPass)	break;
			yield return 0;
		}
		
		// Skipped in the Windows and macOS editors.
		if(Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.OSXEditor) {
			// The prefs key records that the last check found no authorized account; if it is set
			// and there is still none, a mapping request is made.
			if( HSPLine.IsAccountAuthorized() == false && PlayerPrefs.HasKey("_sdcddd_evvetia") ) {
				HSPCore.GetInstance().RequestMappingToAccount(null);
			}
			
			if( HSPLine.IsAccountAuthorized() ) {
				PlayerPrefs.DeleteKey("_sdcddd_evvetia");
			}
			else {
				PlayerPrefs.SetInt("_sdcddd_evvetia", 1);
			}
		}
		
		// eMenu makes LevelSelect start away from the origin when Menu loads.
		Define.startMenuState = MenuState.eMenu;
		Application.LoadLevel("Menu");
	}
	
	IEnumerator State_ChangeTexture_3() {
		guiTexture.texture = introTexture_3;
		transform.position = new Vector3(0.5f, 0.5f, 0.0f);
		transform.localScale = new Vector3(1.0f, 1.0f);
		
		float timer = 0;
		while(true) {
			timer += Define.deltaTime;
			Camera.mainCamera.backgroundColor = Color.Lerp(Color.black, Color.white, Mathf.Clamp01(timer*1.5f));
			guiTexture.color = Color.Lerp(Color.black, new Color(0.5f, 0.5f, 0.5f, 1.0f), Mathf.Clamp01(timer*1.5f));
		    
		    if(timer > 0.8f)	break;
		    yield return 0;
		}
		
		Define.startMenuState = MenuState.eMenu;
		Application.LoadLevel("Menu");
	}
}
