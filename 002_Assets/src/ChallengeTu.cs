/*
 * Runs a scripted five-lesson tutorial for the challenge stage. Start localizes the texts, hides
 * the UI and launches CoStart. CoStart waits for the play state and then runs each lesson the same
 * way: show a message, choose which player axes respond, activate one animal group, and loop every
 * frame until none of its animals is left unhit, moving a finger or phone hint as it goes. Update
 * only animates the message window and the finger. The final message shows a pulsing button whose
 * handler, ButtonYes, loads the Challenge stage.
 */
using UnityEngine;
using System.Collections;

public class ChallengeTu : MonoBehaviour 
{
	/// <summary>
	/// One animal group per lesson, in lesson order; every child must carry an Animal component,
	/// because the lesson loops read one from each child.
	/// </summary>
	public GameObject _animals0;
	public GameObject _animals1;
	public GameObject _animals2;
	public GameObject _animals3;
	public GameObject _animals4;
	
	public UIButton _button;
	
	public AudioClip _audio;
	public AudioClip _audioGood;
	
	
	public PackedSprite _fingle;
	public SimpleSprite _window;
	public SimpleSprite _rabbit;
	public SpriteText _textSpeedUP;
	
	public SpriteText _text;
		
	public PackedSprite _phone;
	/// <summary>
	/// Fade progress from 0 to 1; Show and Hide reset it and Update advances it.
	/// </summary>
	float _showRatio = 0.0f;
	bool _show = false;
	
	/// <summary>
	/// Finger blink clock; Update adds 3 per second, and the parity of its integer part picks the
	/// frame.
	/// </summary>
	float _fingleTimer = 0;
	/// <summary>
	/// Where the window slide ends; Show places startPos 70 units below it.
	/// </summary>
	Vector3 targetPos = Vector3.zero;
	Vector3 startPos = Vector3.zero;
	
	/// <summary>
	/// Base GUI position of the finger; frame 1 is drawn here and frame 0 is drawn offset by
	/// (46,-46), which gives a tapping motion.
	/// </summary>
	Vector3 _finglePos = Vector3.zero;
	
	/// <summary>
	/// English defaults; Start overwrites every message only when the system language is Japanese.
	/// </summary>
	string messge_Hello = "Animals are trying to escape from the story book!! Prevent animals from escaping and save the fairy tale world.";
	string messge_Good = "Excellent !!!";
	
	string messge_TouchLeftRight = "TOUCH THE SCREEN TO RELEASE VEGGIE ITEM AND TILT TO CONTROL TO HIT THE ANIMAL.";	
	string messge_TouchUpDown = "TOUCH THE SCREEN TO RELEASE VEGGIE ITEM AND TILT TO CONTROL TO HIT THE ANIMAL.";
	string messge_TouchArm = "TOUCH THE SCREEN TO RELEASE VEGGIE ITEM AND TILT TO CONTROL TO HIT THE ANIMAL.";
	string messge_Quick = "AFTER RELEASING the VEGGIE, TOUCH THE SCREEN ONCE MORE TO INCREASE THE FLYING SPEED.";
	string messge_Powershot = "Hold “power button” to fully charge the power and touch the display screen to release the veggie items!";
	string messge_End = "Now you’re ready for playing game alone! Learn more about control technique from PATAPOKO mode.";
	
	void Awake()
	{
		// Set in Awake, so it is already true when any Start in the scene runs.
		Define.stageManager.challengeTotorialGame = true;
	}
	
	void Start()
	{
		_phone.transform.localPosition = new Vector3(0, -290, 0);
				
		_button.transform.localPosition = new Vector3(0, -120, 0);
		SpriteText text = _button.GetComponentInChildren<SpriteText>();
		text.renderer.material.renderQueue = 3302;
		
		if(Define.systemLanguage == SystemLanguage.Japanese)
		{
			_textSpeedUP.Text = "タッチ!!!";
			text.Text = "確認";
			
			messge_Hello = "絵本の世界から逃げ出そうとしているアニマルたちを阻止してください！";
			messge_Good = "エクセレント !!!";
			
			messge_TouchLeftRight = "動物を狙ってタッチ！スマートフォンを左右に傾け、赤い点が動物に向くようにしてください。";	
			messge_TouchUpDown = "動物を狙ってタッチ！スマートフォンを上下に傾け、赤い点が動物に向くようにしてください。";
			messge_TouchArm = "動物を狙ってタッチ！スマートフォンを傾け、赤い点が動物に向くようにしてください。";
			messge_Quick = "野菜を投げた後、すぐに画面をもう一度タッチしてください。";
			messge_Powershot = "Pボタンでパワーチャージ！チャージが完了したら画面にタッチしてください！";
			messge_End = "パタポコの基本はわかりましたか？もっとテクニックを磨きたい場合はパタポコモードをプレイしてみよう！";

		}
		else
		{
			_textSpeedUP.Text = "TOUCH!!!";
			text.Text = "OK";
		}
		
		// Routes presses to ButtonYes; the Hide call below keeps the button inactive until the
		// last message.
		Define.SetButtonAction(ref _button, this, "ButtonYes");
		Hide();
		StartCoroutine(CoStart());
	}

	
	/// <summary>
	/// Makes every tutorial element invisible: the colours go transparent, the window and button
	/// are deactivated, the finger, phone and speed text are turned off, and the fade is reset.
	/// </summary>
	void Hide()
	{
		_show = false;
		_window.SetColor(Color.clear);
		_rabbit.SetColor(Color.clear);
		
		_text.SetColor(Color.clear);
		
		_window.gameObject.SetActiveRecursively(false);
		_showRatio = 0;
		
		_fingle.active = false;
		_phone.active = false;
		
		_textSpeedUP.active = false;
		
		_button.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Restarts the fade for a new message: the window starts transparent 70 units below targetPos
	/// and Update slides it up, so callers must set targetPos before calling.
	/// </summary>
	void Show(string in_text, float in_size)
	{
		startPos = targetPos  - Vector3.up * 70;
		_showRatio = 0;
		
		_show = true;
		_window.gameObject.SetActiveRecursively(true);
		
		_window.SetColor(Color.clear);
		_rabbit.SetColor(Color.clear);
		_text.SetColor(Color.clear);
		
		_text.SetCharacterSize(in_size);
		_text.Text = in_text;
		if(Define.audioEnable)
			AudioSource.PlayClipAtPoint(_audio, Vector3.zero);
	}
	
	void Update()
	{
		// At 3 per second the integer part changes every third of a second, which sets the blink
		// pace.
		_fingleTimer += Define.deltaTime * 3f;
		
		if(_show)
		{
			// While a veggie is flying the window is hidden; the fade resumes when the flag
			// clears.
			if(Define.flyArrow)
			{		
				if(_window.gameObject.active)
				{
					_window.gameObject.SetActiveRecursively(false);
				}
			}
			else
			{
				if(!_window.gameObject.active)
				{
					_window.gameObject.SetActiveRecursively(true);
				}
				
				// The fade uses the unscaled delta and is clamped at 1, so it completes in about a
				// third of a second; f drives both the alpha and the slide.
				_showRatio += Define.deltaTimeNoScale * 3;
				
				if(_showRatio > 1)
					_showRatio = 1;
				
				
				float f = Mathf.Sin(Define.PI90 * _showRatio);
				Color color = new Color(1, 1, 1, f);
				
				_window.SetColor(color);
				_rabbit.SetColor(color);
				
				_text.SetColor(color);
				
				// Rocks the rabbit by up to 6 degrees either way.
				_rabbit.transform.rotation = Quaternion.Euler(0,0,Mathf.Sin(Time.time * 10)*6);
				
				_window.transform.localPosition = Vector3.Lerp( startPos, targetPos, f );
			}
		}
		
		// After a reset to 1 the value is odd, so frame 1 shows at _finglePos; a third of a second
		// later it reaches 2 and frame 0 shows at the offset.
		if((int)_fingleTimer % 2 == 0)
		{
			_fingle.SetFrame(0,0);
			_fingle.transform.localPosition = _finglePos + new Vector3(46,-46, 0);
		}
		else
		{
			_fingle.SetFrame(0,1);
			_fingle.transform.localPosition = _finglePos;
		}
		
	}

	/// <summary>
	/// Stores 0 under "EndChallengeTu", requests the challenge ranking, names the Challenge stage
	/// and spawns the stage-loading object.
	/// </summary>
	void ButtonYes()
	{
		SaveManager.SetInt("EndChallengeTu", 0);
		Define.showChallengeRanking = true;
		Define.stageLoading_Name = "Challenge";
		Instantiate(V3Manager.instanse.stageloadingObj);
	}
	
	IEnumerator CoStart()
	{
		float nomalSize = 42;
		float bigSize = 80;
		float winodowPosY = 237;
		// The power button stays off until the fifth lesson turns it on.
		Define.stageManager.makePowerButton = false;
		
		while(true)
		{
			// Polls once per frame until the stage reaches ePlay.
			if(Define.stageStage == StageState.ePlay)
				break;
			yield return null;
		}
		
		
		// Play stays stopped during the centred greeting, which shows for 4 seconds.
		Define.gameStop = true;
		
		targetPos = Vector3.zero;
		Show(messge_Hello, nomalSize);
		yield return new WaitForSeconds(4);
		
		
		// Lesson messages sit at the top of the screen (y 237); praise messages are centred.
		targetPos = new Vector3(0, winodowPosY, 0);
		Show(messge_TouchLeftRight, nomalSize);
		
		// Lesson one: only horizontal tilt responds.
		Define.player.controlY = false;
		Define.player.controlX = true;
		_animals0.SetActiveRecursively(true);
		
		Define.gameStop = false;
		
		// Exits when the group has no children or when every remaining child has bHit set; both
		// checks are rerun each frame.
		while(true)
		{
			if(_animals0.transform.childCount == 0)
				break;
			
			int noHitCount = 0;
			for(int i =0; i< _animals0.transform.childCount; i++)
			{
				Animal ani = _animals0.transform.GetChild(i).GetComponent<Animal>();
				if(ani.bHit == false)
				{
					noHitCount++;
				}
			}
			
			if(noHitCount == 0)
				break;
			
			// While a veggie flies, the finger gives way to the phone animation, which switches
			// between frames 0 and 1 twice per second.
			if(Define.flyArrow)
			{
				if(_fingle.active)
					_fingle.active =false;
				if(_phone.active == false)
					_phone.active = true;
				
				_phone.SetFrame(0,(int)(Time.time * 2)%2);
			}
			else
			{
				if(_phone.active)
					_phone.active = false;
				
				// Otherwise the finger points at the first unhit animal. Viewport 0..1 maps to
				// -GuiScale..+GuiScale, shifted by -30 in x and +60 in y; for example, viewport x
				// 0.75 with GuiScaleX 480 gives 480*1.5-480-30 = 210.
				if(_animals0.transform.GetChild(0) != null)
				{
					for(int i =0; i< _animals0.transform.childCount; i++)
					{
						Animal ani = _animals0.transform.GetChild(i).GetComponent<Animal>();
						if(ani.bHit == false)
						{
							Vector3 pos = ani.m_Transform.position;
							pos = Define.mainCamera.camera.WorldToViewportPoint( pos );
							
							pos.x = V3Manager.GuiScaleX *(pos.x*2)- V3Manager.GuiScaleX - 30;
							pos.y = V3Manager.GuiScaleY *(pos.y*2) - V3Manager.GuiScaleY + 60;
							pos.z = 0;
							
							_finglePos = pos;
														
							// The first show sets the timer to 1 so the finger starts on frame 1
							// at the target; after that only _finglePos moves.
							if(_fingle.active == false)
							{
								_fingleTimer = 1;
								_fingle.active = true;		
								_fingle.SetFrame(0, 1);
								_fingle.transform.localPosition = _finglePos;								
							}
							break;
						}
					}
				}
			}
			yield return null;
		}
		
		// Between lessons play stops and praise shows centred for 2 seconds.
		_phone.active = false;
		_fingle.active = false;
		Define.gameStop = true;
		
		targetPos = Vector3.zero;
		Show(messge_Good, bigSize);
		yield return new WaitForSeconds(2);
		
		targetPos = new Vector3(0, winodowPosY, 0);
		Show(messge_TouchUpDown, nomalSize);
		
		
		// Lesson two: only vertical tilt responds.
		Define.player.controlY = true;
		Define.player.controlX = false;
		_animals1.SetActiveRecursively(true);
		
		Define.gameStop = false;
		
		while(true)
		{
			if(_animals1.transform.childCount == 0)
				break;
			
			int noHitCount = 0;
			for(int i =0; i< _animals1.transform.childCount; i++)
			{
				Animal ani = _animals1.transform.GetChild(i).GetComponent<Animal>();
				if(ani.bHit == false)
				{
					noHitCount++;
				}
			}
			
			if(noHitCount == 0)
				break;
			
			if(Define.flyArrow)
			{
				if(_fingle.active)
					_fingle.active =false;
				if(_phone.active == false)
					_phone.active = true;
				
				// This lesson's phone animation uses frames 2 and 3.
				_phone.SetFrame(0,2 + (int)(Time.time * 2)%2);
			}
			else
			{
				if(_phone.active)
					_phone.active = false;
				
				if(_animals1.transform.GetChild(0) != null)
				{
					for(int i =0; i< _animals1.transform.childCount; i++)
					{
						Animal ani = _animals1.transform.GetChild(i).GetComponent<Animal>();
						if(ani.bHit == false)
						{
							Vector3 pos = ani.m_Transform.position;
							pos = Define.mainCamera.camera.WorldToViewportPoint( pos );
							
							pos.x = V3Manager.GuiScaleX *(pos.x*2)- V3Manager.GuiScaleX - 30;
							pos.y = V3Manager.GuiScaleY *(pos.y*2) - V3Manager.GuiScaleY + 60;
							pos.z = 0;
							
							_finglePos = pos;
														
							if(_fingle.active == false)
							{
								_fingleTimer = 1;
								_fingle.active = true;		
								_fingle.SetFrame(0, 1);
								_fingle.transform.localPosition = _finglePos;								
							}
							break;
						}
					}
				}
			}
			yield return null;
		}
		
		_phone.active = false;
		_fingle.active = false;
		Define.gameStop = true;
		
		targetPos = Vector3.zero;
		Show(messge_Good, bigSize);
		yield return new WaitForSeconds(2);
		
		
		targetPos = new Vector3(0, winodowPosY, 0);
		Show(messge_TouchArm, nomalSize);
		
		// Lesson three: both axes respond and no phone hint is shown.
		Define.player.controlY = true;
		Define.player.controlX = true;
		_animals2.SetActiveRecursively(true);
		
		Define.gameStop = false;
		
		while(true)
		{
			if(_animals2.transform.childCount == 0)
				break;
			
			int noHitCount = 0;
			for(int i =0; i< _animals2.transform.childCount; i++)
			{
				Animal ani = _animals2.transform.GetChild(i).GetComponent<Animal>();
				if(ani.bHit == false)
				{
					noHitCount++;
				}
			}
			
			if(noHitCount == 0)
				break;
			
			if(Define.flyArrow)
			{
				if(_fingle.active)
					_fingle.active =false;
			}
			else
			{
				if(_animals2.transform.GetChild(0) != null)
				{
					for(int i =0; i< _animals2.transform.childCount; i++)
					{
						Animal ani = _animals2.transform.GetChild(i).GetComponent<Animal>();
						if(ani.bHit == false)
						{
							Vector3 pos = ani.m_Transform.position;
							pos = Define.mainCamera.camera.WorldToViewportPoint( pos );
							
							pos.x = V3Manager.GuiScaleX *(pos.x*2)- V3Manager.GuiScaleX - 30;
							pos.y = V3Manager.GuiScaleY *(pos.y*2) - V3Manager.GuiScaleY + 60;
							pos.z = 0;
							
							_finglePos = pos;
														
							if(_fingle.active == false)
							{
								_fingleTimer = 1;
								_fingle.active = true;		
								_fingle.SetFrame(0, 1);
								_fingle.transform.localPosition = _finglePos;								
							}
							break;
						}
					}
				}
			}
			
			yield return null;
		}
		
		
		_phone.active = false;
		_fingle.active = false;
		Define.gameStop = true;
		
		targetPos = Vector3.zero;
		Show(messge_Good, bigSize);
		yield return new WaitForSeconds(2);
		
		targetPos = new Vector3(0, winodowPosY, 0);
				
		// Lesson four: the finger and the TOUCH text appear only while a veggie is flying,
		// prompting the second touch.
		Show(messge_Quick, nomalSize);
		Define.player.controlY = true;
		Define.player.controlX = true;
		_animals3.SetActiveRecursively(true);
		
		Define.gameStop = false;
		
		while(true)
		{
			if(_animals3.transform.childCount == 0)
				break;
			
			int noHitCount = 0;
			for(int i =0; i< _animals3.transform.childCount; i++)
			{
				Animal ani = _animals3.transform.GetChild(i).GetComponent<Animal>();
				if(ani.bHit == false)
				{
					noHitCount++;
				}
			}
			
			if(noHitCount == 0)
				break;
			
			if(Define.flyArrow)
			{
				if(_fingle.active == false)
				{
					_textSpeedUP.active = true;
					_fingleTimer = 1;
					_fingle.active = true;		
					_fingle.SetFrame(0, 1);
					_fingle.transform.localPosition = _finglePos;					
				}
				
				// (int)(Time.time*5) changes every 0.2 seconds, so the text switches between scale
				// 1 and 0.9 at that rate.
				_textSpeedUP.transform.localPosition = new Vector3(280, 40, 0);
				if((int)(Time.time * 5) % 2 == 0)
				{
					_textSpeedUP.transform.localScale = Vector3.one;
				}
				else
				{
					_textSpeedUP.transform.localScale = Vector3.one * 0.9f;
				}
				
				// Update reads _finglePos every frame, so the finger moves to this fixed spot at
				// once.
				_finglePos = new Vector3(180,30,0);
			}
			else
			{
				if(_fingle.active)
				{
					_fingle.active = false;
					_textSpeedUP.active = false;
				}
			}
			yield return null;
		}
		_textSpeedUP.active = false;
		_fingle.active = false;
		
		_phone.active = false;
		Define.gameStop = true;
		
		
		
		targetPos = Vector3.zero;
		Show(messge_Good, bigSize);
		yield return new WaitForSeconds(2);
		
		// The power button is created before lesson five.
		Define.stageManager.makePowerButton = true;
		
		
		targetPos = new Vector3(0, winodowPosY, 0);
		
		Show(messge_Powershot, nomalSize);
		Define.player.controlY = true;
		Define.player.controlX = true;
		_animals4.SetActiveRecursively(true);
		
		Define.gameStop = false;
		
		while(true)
		{
			if(_animals4.transform.childCount == 0)
				break;
			
			int noHitCount = 0;
			for(int i =0; i< _animals4.transform.childCount; i++)
			{
				Animal ani = _animals4.transform.GetChild(i).GetComponent<Animal>();
				if(ani.bHit == false)
				{
					noHitCount++;
				}
			}
			
			if(noHitCount == 0)
				break;
			
			// Recomputed each frame: a shot is allowed only while arrowPowerOn holds.
			Define.stageManager.challengeTotorialGame_canShot = false;
			
			if(Define.arrowPowerOn)
			{
				Define.stageManager.challengeTotorialGame_canShot = true;
			}
			
			// The finger is hidden while a veggie flies or while the power button is held.
			if(Define.flyArrow || Define.player.powerButton)
			{
				if(_fingle.active)
					_fingle.active =false;
			}
			else
			{
				// First the finger points at the power button, offset (-50,120,-6) from its
				// transform position.
				if(_fingle.active == false)
				{
					_fingle.active = true;		
					_finglePos =  ViewGameUI.instanse.buttonPower.transform.position + new Vector3(-50,120,-6);
					_fingleTimer = 1;
					_fingle.SetFrame(0, 1);
					_fingle.transform.localPosition = _finglePos;					
				}
				
				// Once the power is charged, the finger moves to the first unhit animal with z
				// below -3, or hides if no animal qualifies.
				if(Define.arrowPowerOn)
				{
					bool have = false;
					for(int i =0; i< _animals4.transform.childCount; i++)
					{
						Animal ani = _animals4.transform.GetChild(i).GetComponent<Animal>();
						if(ani.bHit == false)
						{
							if(ani.m_Transform.position.z <-3)
							{
							
							if(_fingle.active == false)
							{
								_fingle.active = true;
							}
							
							Vector3 pos = ani.m_Transform.position;
							pos = Define.mainCamera.camera.WorldToViewportPoint( pos );
							
							pos.x = V3Manager.GuiScaleX *(pos.x*2)- V3Manager.GuiScaleX - 30;
							pos.y = V3Manager.GuiScaleY *(pos.y*2) - V3Manager.GuiScaleY + 60;
							pos.z = 0;
							
							_finglePos = pos;
							
							have = true;
							break;
							}
						}
					}
					
					if(have == false && _fingle.active)
						_fingle.active =false;
					
				}
			}
			
			yield return null;
		}
		
		_fingle.active = false;
		_phone.active = false;
		Define.gameStop = true;
		
		targetPos = Vector3.zero;
		Show(messge_Good, bigSize);
		yield return new WaitForSeconds(2);
		
		
		targetPos = Vector3.zero;
		Show(messge_End, nomalSize);
		
		
		_button.gameObject.SetActiveRecursively(true);
		
		// Never exits; it pulses the button by ±5% for as long as this component runs.
		while(true)
		{
			_button.transform.localScale = Vector3.one* ( 1 + Mathf.Sin(Time.time*10)*0.05f);
			yield return null;	
		}
		
	}
}
