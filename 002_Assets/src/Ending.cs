/*
 * Plays an ending as a seven-state machine advanced each physics step, moving and scaling this
 * object. It zooms out at one anchor, pans to a second and zooms in, then fades the first scene
 * out while switching to night sounds. It then zooms out, pans back and zooms in with a twinkle
 * fade before loading the Menu level. Scale changes by AngleValue per tick, pans use a per-tick
 * step computed in Start, and sleepcount times each pan and the final state.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class Ending : MonoBehaviour
{
	public GameObject scene1;
	public GameObject scene2;
	public GameObject twinkle;
	
	public AudioClip clip_bird;
	public AudioClip clip_night;
	
	public AudioClip clip_daybgm;
	public AudioClip clip_nightbgm;
	public AudioClip clip_devil;
	
	AudioSource as_bgm;
	AudioSource as_effect;
	
	private enum STATE_ANI
	{
		BAD_ZOOMOUT,
		FULL_SCENE1,	
		GOM_ZOOMIN,
		GOM_SWITCH,
		GOM_ZOOMOUT,
		FULL_SCENE2,		
		BAD_ZOOMIN,
	}
	
	private float AngleValue = 0.5f;
	private float maxangle = 50.0f;
	
	private float badx = 0.31368f;
	private float bady = 0.08020857f;	
	private float gomx = -0.4938801f;
	private float gomy = -0.006552786f;
	
	int sleepcount = 0;
	float sleeptime = 80;
	float gapx ;
	float gapy ;

	float alphagap = 0.05f;
	
	float alphaFadeValue = 1.0f;
	
	private STATE_ANI cur_state = STATE_ANI.BAD_ZOOMOUT;

	void Start() 
	{
		transform.position = new Vector3(badx, bady, transform.position.z);
		
		// This per-tick step covers the distance in 80 ticks; for x it is (−0.4939 − 0.3137) / 80
		// ≈ −0.0101.
		gapx = (gomx - badx) / sleeptime;		
		gapy = (gomy - bady) / sleeptime;
		
		
		// twinkle.
		Color color;
		color = twinkle.renderer.material.color;		
		color.a = 0.1f;
		twinkle.renderer.material.color = color;
		
		// Two added sources let effects and music play at the same time.
		as_bgm = gameObject.AddComponent("AudioSource") as AudioSource;
		as_effect = gameObject.AddComponent("AudioSource") as AudioSource;
		
		as_effect.clip = clip_bird;
		as_effect.Play();
		
	}	
	
	
	void FixedUpdate () 
	{		
		switch(cur_state)
		{
			case STATE_ANI.BAD_ZOOMOUT:
				
				transform.localScale = new Vector3(transform.localScale.x + AngleValue, transform.localScale.y + AngleValue, 0);
					
				if(transform.localScale.x > maxangle) 
				{
					cur_state = STATE_ANI.FULL_SCENE1;	
					sleepcount = 0;
				}
				
				break;
			case STATE_ANI.FULL_SCENE1:
				
				sleepcount++;
				
				transform.position = new Vector3(badx + gapx * sleepcount, bady + gapy * sleepcount, transform.position.z);
			
				// Leaves at tick 81 and snaps to the exact second anchor, discarding any error
				// from summed steps.
				if(sleepcount > sleeptime) 
				{
					cur_state = STATE_ANI.GOM_ZOOMIN;		
					sleepcount = 0;
					
					transform.position = new Vector3(gomx, gomy, transform.position.z);					
				}
				
				break;
			
			case STATE_ANI.GOM_ZOOMIN:
				
				transform.localScale = new Vector3(transform.localScale.x - AngleValue, transform.localScale.y - AngleValue, 0);					
				
				if(transform.localScale.x <= 4) 
				{
					cur_state = STATE_ANI.GOM_SWITCH;					
				}
				
				break;			
			case STATE_ANI.GOM_SWITCH:
				
				// Alpha falls by 0.01 per tick from 1.0, so roughly 90 ticks pass before it
				// reaches 0.1.
				alphaFadeValue -= 0.01f;
				
				Color color;
				color = scene1.renderer.material.color;		
				color.a = alphaFadeValue;
				scene1.renderer.material.color = color;
				
				if(color.a <= 0.1f) 
				{
					cur_state = STATE_ANI.GOM_ZOOMOUT;			
					
					scene1.renderer.enabled = false;
					
					as_effect.clip = clip_night;
					as_effect.Play();
					
					as_bgm.clip = clip_nightbgm;
					as_bgm.Play();
					
				}
				
				break;
			
			case STATE_ANI.GOM_ZOOMOUT:
				
				transform.localScale = new Vector3(transform.localScale.x + AngleValue, transform.localScale.y + AngleValue, 0);					
				
				if(transform.localScale.x > maxangle) 
				{
					cur_state = STATE_ANI.FULL_SCENE2;		
					sleepcount = 0;
				}
				
				break;
			
			
			case STATE_ANI.FULL_SCENE2:
				
				sleepcount++;
				
				// Subtracting the same step retraces the first pan in reverse.
				transform.position = new Vector3(gomx - gapx * sleepcount, gomy - gapy * sleepcount, transform.position.z);
			
				if(sleepcount > sleeptime) 
				{
					cur_state = STATE_ANI.BAD_ZOOMIN;	
					sleepcount = 0;
					
					transform.position = new Vector3(badx, bady, transform.position.z);
					
					// Restarts the twinkle alpha at 0.1 for the final state.
					alphaFadeValue = 0.1f;
				}
				
				break;
		
			
		case STATE_ANI.BAD_ZOOMIN:
				
				sleepcount++;
				
				// This is checked before the shrink, so the Menu level loads after 170 ticks in
				// this state even if the scale has not reached 4.
				if(sleepcount > 170) 
				{
					Define.startMenuState = MenuState.eMenu;
					Application.LoadLevel("Menu");
					return;
				}
				
				if(transform.localScale.x <= 4) 
				{
					return;					
				}
			
				transform.localScale = new Vector3(transform.localScale.x - AngleValue, transform.localScale.y - AngleValue, 0);					
				
				
				if(transform.localScale.x <= 25) 
				{
					if(alphaFadeValue == 0) return;
					
					// Alpha rises by 0.05 until it reaches 0.9 or more, then the step's sign flips
					// and it falls; updates stop if the value equals zero.
					if(alphaFadeValue >= 0.9f)
					{
						alphagap = alphagap * -1;
					}
					
					alphaFadeValue += alphagap;
					
					Color acolor;
					acolor = twinkle.renderer.material.color;		
					acolor.a = alphaFadeValue;
					twinkle.renderer.material.color = acolor;
				}
								
				break;
		}	
	}
}
