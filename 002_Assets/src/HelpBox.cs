/*
 * Help popup that pauses the game while it is open. Start uses saved view counts to decide whether
 * to show at all, and hides the children. Update reveals them with localized text once play or
 * success begins. The close button runs an optional callback, unpauses the game and destroys the
 * box.
 */
using UnityEngine;

public class HelpBox : MonoBehaviour
{
	public string eng_text;
	public string jap_text;
	
	public Texture texture;
	public UIButton buttonColse;
	public SimpleSprite image;
	public SpriteText text;
	public SpriteText text_;
	public SpriteText title;
	
	[System.NonSerialized]
	public MonoBehaviour scriptWithMethodToInvoke;
	[System.NonSerialized]
	public string methodToInvoke;
	
	private bool bAudioPlayer;
	
	void Awake () {
		
	}

	// Use this for initialization
	void Start ()
	{
		if(Define.systemLanguage == SystemLanguage.Japanese) 
		{
			title.Text = "ヘルプ";
		}
		
		image.renderer.material.mainTexture = texture;
		image.Setup(texture.width, texture.height, new Vector2(0, texture.height), new Vector2(texture.width, texture.height));
		
		Define.SetButtonAction(ref buttonColse, this, "ColseDelegate");
		
		
		if(Define.gameType == GameType.Collection)
		{
			// Trace: stored values 0, 1 and 2 give shown views, saved as 1, 2 and 3; on the fourth
			// start 3 exceeds 2 and the box is destroyed.
			int count = SaveManager.GetInt("CollectionHelp", 0);
			
			if(count == 0)
			{
				SaveManager.SetInt("CollectionHelp", 1);
			}
			
			if(count > 2)
			{
				Destroy(gameObject);
				return;
			}
			
			count++;
			SaveManager.SetInt("CollectionHelp", count);
		}
		else if(Define.gameType == GameType.Challenge)
		{
			
		}
		else
		{
			// Per-stage counter with 12 slots per book, so book 1 stage 3 uses slot 15; the fourth
			// visit destroys the box.
			Define.helpViewCount[Define.stageIndex+Define.bookIndex*12]++; 	
			
			if(Define.helpViewCount[Define.stageIndex+Define.bookIndex*12] >= 4)
			{
				Destroy(gameObject);
				return;
			}
		}
		
		Define.gameStop = true;
		Define.timeStop = true;
		
		// Children stay hidden until Update reveals them.
		for(int i=0; i<transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActiveRecursively(false);
		}
	}
	
	void ColseDelegate()
	{
		if(scriptWithMethodToInvoke != null)
		{
			// Optional callback, invoked by name on the given script.
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
		}
		
		Define.gameStop = false;
		Define.timeStop = false;
		
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Define.stageStage == StageState.ePlay || Define.stageStage == StageState.eSuccess)
		{
			if(bAudioPlayer == false) {
				bAudioPlayer = true;
		
				if(Define.audioEnable) {
					AudioSource.PlayClipAtPoint(Define.player.sound_quick, Vector3.zero);
				}	
				
				transform.position = Vector3.back * 43;
				
				string str = eng_text;
				
				if(Define.systemLanguage == SystemLanguage.Japanese) 
				{
					str = jap_text;
				}
				
				// '@' in the texts marks a line break.
				str = str.Replace('@', '\n');
				
				text.Text = str;
				text_.Text = str;
				
				for(int i=0; i<transform.childCount; i++)
				{
					transform.GetChild(i).gameObject.SetActiveRecursively(true);
				}
				
				// The button, image and texts get rising queues so they layer in that order; the
				// button's shared material affects every renderer that uses it.
				buttonColse.renderer.sharedMaterial.renderQueue = 3300;
				image.renderer.material.renderQueue = 3301;
				text.renderer.material.renderQueue = 3302;
				text_.renderer.material.renderQueue = 3302;
				title.renderer.material.renderQueue = 3302;
			}
		}
	}
}
