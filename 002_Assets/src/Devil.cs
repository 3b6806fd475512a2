/*
 * Runs a timed reveal on a counter that FixedUpdate raises once per physics step. Five objects
 * switch on in turn, then all switch off as this object's renderer appears with a second clip and
 * fades in. A localized message and a button then appear while the object drifts briefly, and the
 * button's EndButton handler hands off to a loading object.
 */
using UnityEngine;

public class Devil : MonoBehaviour 
{
	public GameObject tb1,tb2,tb3,tb4,tb5;

	public AudioClip clip_lightning;
	public AudioClip clip_devil;
	
	public UIButton button;
	public SpriteText text;
	
	private float myx;
	private float myy;
	
	private float alphaFadeValue;
	
	private int tbcount = 0;
	
	private bool showButton = false;
	

	void Awake()
	{
		if(Define.systemLanguage == SystemLanguage.Japanese)
		{
			text.Text = "なかなかやるじゃないか！\nしかしまだ終わった訳ではないぞ！";
		}
		else
		{
			text.Text = "Well done!\nBut it's not over yet!";
		}
		
		Define.SetButtonAction(ref button,this,"EndButton");
		// Hidden here so they appear only once FixedUpdate passes tick 110.
		button.gameObject.SetActiveRecursively(false);
		text.gameObject.SetActiveRecursively(false);
	}	
	
	// Use this for initialization
	void Start () {
		renderer.enabled = false;
		
		tbcount = 0;
		
		myx = transform.position.x;
		myy = transform.position.y;
		
		Color color;
		color = renderer.material.color;		
		// Nearly transparent, so the renderer starts faint when it is enabled at tick 95.
		color.a = 0.01f;
		renderer.material.color = color;		
	}
	
	
	void EndButton()
	{
		// The scene name is set before the loading object is created.
		Define.stageLoading_Name = "Collection";
		Instantiate(V3Manager.instanse.stageloadingObj);
	}
	
	
	void FixedUpdate () {
		
		tbcount++;
		
		if(tbcount == 10) 
		{
			tb1.active = true;
			audio.Play();
		}
		
		if(tbcount == 20) 
		{
			tb2.active = true;
		}
		
		if(tbcount == 35) 
		{
			tb3.active = true;
		}
		
		if(tbcount == 40) 
		{
			tb4.active = true;
		}
		
		if(tbcount == 50) 
		{
			tb5.active = true;
		}
		
		
		if(tbcount == 95) 
		{
			renderer.enabled = true;
			
			tb1.active = false;
			tb2.active = false;
			tb3.active = false;
			tb4.active = false;
			tb5.active = false;
			
			
			audio.clip = clip_devil;
			audio.Play();
		}
		
		
		// The showButton flag stops this from running again on every later tick.
		if(tbcount > 110 && !showButton)
		{
			showButton = true;
			
			button.gameObject.SetActiveRecursively(true);
			text.gameObject.SetActiveRecursively(true);
		}
		
		
		if(tbcount > 140) return;
		
		
		// Later ranges are tested first, so ticks 111–120 move up-right, 121–135 down-left and
		// 136–140 right and down.
		if(tbcount > 135)
		{			
			transform.position = new Vector3(transform.position.x + 0.002f, transform.position.y - 0.001f, transform.position.z);
		}	
		else if(tbcount > 120)
		{			
			transform.position = new Vector3(transform.position.x - 0.001f, transform.position.y - 0.001f, transform.position.z);
		}
		else if(tbcount > 110)
		{			
			transform.position = new Vector3(transform.position.x + 0.001f, transform.position.y + 0.001f, transform.position.z);
		}
		else if(tbcount > 90)
		{			
			// Runs for ticks 91 to 110, raising alpha by 0.05 per tick, so twenty ticks bring it
			// to about 1.
			if(alphaFadeValue < 1.0f)
			{
				alphaFadeValue += 0.05f;
				
				Color color;
				color = renderer.material.color;		
				color.a = alphaFadeValue;
				renderer.material.color = color;
			}
		}
		


	}
}
