/*
 * Drives one spawned animal through its life: it enters, walks or sways, reacts to hits and is
 * finally removed. Start adds the animal to the shared `Define` counters and to its track's animal
 * list, and `OnDestroy` takes it out of both again. Each `Update` either sways the animal in place
 * (Bowling and Apple modes) or runs it through three phases: a one-second entrance, a walk shaped
 * by its `type`, and a jump at the end line that can cost the player a life. Arrows, throws, items
 * and other falling animals all end in the same way: `bHit` is set, `ChangeRigidbody` turns the
 * animal into a free physics body, and a delayed `Destroy` removes it. The static `comboTimer` is
 * shared by every animal and decides whether a kill counts as Perfect or Great.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class Animal : MonoBehaviour
{
	/// <summary>
	/// Seconds between a hit or kill and removal of the GameObject. A landing at the end line uses
	/// 1 second instead.
	/// </summary>
	private const float destroyDelayTime = 3f;

	[System.NonSerialized]
	public Transform m_Transform;

	/// <summary>
	/// `type` selects the gait branch in `Update`, the Challenge big-target swap and the
	/// predator/prey checks. `point` is the score passed to `calculatePoint`, and `energe` is the
	/// starting life used by `SendDamage` and by the gauge's denominator.
	/// </summary>
	public AnimalType type;
	public int point = 1;
	public int energe = 3;
	
	[System.NonSerialized]
	public bool bHit = false;

	[System.NonSerialized]
	public TrackInfo myTrack = null;
	/// <summary>
	/// In `OnCollisionEnter`, a falling animal only knocks over animals of equal or lower mass.
	/// Animals of mass 2 or more are never scared.
	/// </summary>
	public float mass = 1.0f;
	public float speed = 1.0f;
	[System.NonSerialized]
	public float speedMotion = 1.0f;
	/// <summary>
	/// The speed captured in Start, restored when a scare ends.
	/// </summary>
	float firstSpeed = 1.0f;
	/// <summary>
	/// Half-width along x. It is used for crowding in `GetCloseAnimal`, the gizmo, the end-line
	/// smoke offset, the monkey's rolling radius and the jump's forward shift.
	/// </summary>
	public float collisionWidth = 0.5f;

	[System.NonSerialized]
	public float timer = 0.0f;

	[System.NonSerialized]
	public Vector3 beginPos;
	
	[System.NonSerialized]
	public Vector3 position;
	/// <summary>
	/// Base orientation: `Euler(270,0,0)` from Start, replaced by the current rotation on arrival
	/// at the end line.
	/// </summary>
	Quaternion beginRot;
	
	[System.NonSerialized]
	public int targetCount = 1;

	/// <summary>
	/// `motionTimer1` is the gait phase, and several types wrap it back to 0 to pause between hops.
	/// `motionTimer2` is a 0..1 ramp that fades in the wind sway.
	/// </summary>
	float motionTimer1 = 0.0f;
	float motionTimer2 = 0.0f;
	
	/// <summary>
	/// `runStart` makes the first walking frame snap to `beginPos`/`beginRot`. `arriveEndline`
	/// latches once the end line is reached.
	/// </summary>
	bool runStart = false;
	bool arriveEndline = false;
	public AudioClip sound_hit;
	
	/// <summary>
	/// If above 0.01 in Normal mode, `HitMiss` replaces `speed` with this value.
	/// </summary>
	public float angrySpeed = 0f;
	/// <summary>
	/// `bWait` (set by `Wait`) freezes the walk and shakes the animal in place. `runAway` (set by
	/// `RunAway`) skips the end line and collision knock-overs. `bScary` marks a predator close
	/// behind.
	/// </summary>
	bool bWait = false;
	bool runAway = false;
	bool bScary = false;
	/// <summary>
	/// Applied on a kill when the power shot is off.
	/// </summary>
	public Vector3 hitTorque = new Vector3 (2000,0,0);
	public Vector3 hitForce = Vector3.zero;
	/// <summary>
	/// `m_Wave_y` feeds the wind sway angle and is set up by `HitMiss`. `m_Wave_damage` adds a
	/// vertical wobble after a non-lethal hit.
	/// </summary>
	CNoiseWave m_Wave_y = new CNoiseWave();
	CNoiseWave m_Wave_damage = new CNoiseWave();
	Color angryColor = new Color(1.0f, 0.6f, 0.6f);
	/// <summary>
	/// Spawn position, the origin of the ping-pong slide.
	/// </summary>
	Vector3 start_Pos = Vector3.zero;

	/// <summary>
	/// Bowling/Apple slide: the animal moves back and forth `pingPong_Distance` units along x,
	/// rotated `pingPong_Angle` degrees about z and then by `groundRotation`. The slide starts
	/// after `pingPong_Delay` seconds of stage time, and a distance of 0 disables it.
	/// </summary>
	public float pingPong_Speed = 1.0f;
	public int pingPong_Angle = 0;
	public int pingPong_Distance = 0;
	public float pingPong_Delay = 0.0f;
	public float Bowling_RotSpeed = 1.0f;

	/// <summary>
	/// Frame of the last spawn sound, shared by all animals, so several spawns in one frame play it
	/// only once.
	/// </summary>
	static int SpawnFrame = 0;
	
	/// <summary>
	/// Updates counted past the pause check. The scare check runs when `frameCount % 30 == 1`, i.e.
	/// on frames 1, 31, 61 and so on.
	/// </summary>
	int frameCount = 0;
	SimpleSprite spriteEmoticon = null;
	/// <summary>
	/// Guards `Define.animalCount_liveCount` so it is decremented once, although every knock-down
	/// path calls `ChangeRigidbody`.
	/// </summary>
	bool animalCount_liveCount = false;
	
	/// <summary>
	/// Uses the bird appear offset and rotation with a full-second entrance, and is never scared.
	/// </summary>
	public bool isFry = false;

	private void OnDrawGizmosSelected ()
	{
		// Shows the `collisionWidth` span one unit above the pivot.
		Debug.DrawLine(transform.position + Vector3.right * -collisionWidth + Vector3.up,	transform.position + Vector3.right * collisionWidth + Vector3.up);
	}
	
	void Awake()
	{
		m_Transform = transform;
	}
	
	// Use this for initialization
	void Start()
	{
		// Life starts from `energe` on every spawn. `SendDamage` counts it down.
		life = energe;
		Define.animalCount[(int)type]++;
		Define.animalCount_spawn++;
		Define.animalCount_live++;
		Define.animalCount_liveCount++;
		start_Pos = m_Transform.position;
		// Being in the list makes this animal visible to other animals' crowding and scare checks.
		// `OnDestroy` removes it.
		if (myTrack != null)
		{
			myTrack.animals.Add(this);
		}
		else
		{
			beginPos = m_Transform.position;
		}
		position = m_Transform.position;
		
		beginRot = Quaternion.Euler(270, 0, 0);
		targetCount = GetComponentsInChildren<Target>().Length;
		// With 10000, decrementing alone practically never kills a turtle. Only the reset to 0 in
		// Hit/`HitThrow` when no item is selected does.
		if (type == AnimalType.eTurtle)
		{
			targetCount = 10000;
		}
		
		firstSpeed = speed;

		// The sound plays at most once per frame, however many animals start in it.
		if (Define.audioEnable && Define.player != null  && Define.stageManager.gameType == GameType.Normal && SpawnFrame != Time.frameCount)
		{
			SpawnFrame = Time.frameCount;
			AudioSource.PlayClipAtPoint(Define.player.sound_animalSpawn, Vector3.zero);
		}
		
		motionTimer1 = 0.0f;
		motionTimer2 = 0.0f;
		
		// Challenge mode: the first `targetCount` children are destroyed. For the listed large
		// types, child 0 is replaced by `bigTarget`, which leaves 1 target; otherwise 0 remain.
		// `Destroy` is deferred to the end of the frame, so the `GetChild(i)` indices stay valid
		// inside the loop.
		if (Define.gameType == GameType.Challenge && type != AnimalType.eTurtle)
		{
			bool bBigTarget = false;
			for (int i = 0; i < targetCount; i++)
			{
				if (i == 0)
				{
					if (type == AnimalType.eBearMother || type == AnimalType.eBearMother_BT || type == AnimalType.eBearFather || type == AnimalType.eGiraffe1 || type == AnimalType.eGiraffe2 || type == AnimalType.eLion || type == AnimalType.eRhino || type == AnimalType.eTiger || type == AnimalType.eBird3)
					{
						Vector3 oldPos = m_Transform.GetChild(i).transform.position;
						Quaternion oldRot = m_Transform.GetChild(i).transform.rotation;
						Destroy(m_Transform.GetChild(i).gameObject);
						GameObject go = Instantiate(Define.challengeManager.bigTarget, oldPos, oldRot) as GameObject;
						go.transform.parent = m_Transform;
						bBigTarget = true;
						continue;
					}
				}
				Destroy(m_Transform.GetChild(i).gameObject);
			}
			
			if (bBigTarget)
			{
				targetCount = 1;
			}
			else
			{
				targetCount = 0;
			}
		}
	}
	
	void OnDestroy()
	{
		// Only the live and per-type counts are undone here. `animalCount_spawn` is left as is,
		// and `animalCount_liveCount` is handled in `ChangeRigidbody`.
		Define.animalCount_live--;
		Define.animalCount[(int)type]--;
		if (myTrack != null)
		{
			myTrack.animals.Remove(this);
		}
		if (Define.gameType == GameType.Challenge)
		{
			// The gauge is instantiated without a parent, so it has to be destroyed explicitly or
			// it would outlive the animal.
			if (energyGauge != null)
			{
				DestroyImmediate(energyGauge.gameObject);
				energyGauge = null;
			}
		}
	}
	
	/// <summary>
	/// Stage time of the last kill, shared by all animals. A kill within 1.5 s of the previous one
	/// sets the Perfect timer, otherwise the Great timer. For example, a kill at 10.0 followed by
	/// one at 11.2 gives a gap of 1.2, which is Perfect.
	/// </summary>
	static float comboTimer = 0;
	/// <summary>
	/// Last life value shown on the gauge. The -1 forces the first refresh.
	/// </summary>
	int life_ = -1;
	int life = 3;
	/// <summary>
	/// Seconds the gauge remains visible. `SendDamage` sets it to 3.
	/// </summary>
	float gaugeTimer = 0;
	UIProgressBar energyGauge = null;
	
	// Update is called once per frame
	void Update()
	{
		// Only the play and fail states run. The Challenge gauge below still updates while
		// `timeStop`/`gameStop` pauses motion.
		if (Define.stageStage != StageState.ePlay && Define.stageStage != StageState.eFail)
		{
			return;
		}
		
		if (Define.gameType == GameType.Challenge)
		{
			if (gaugeTimer > 0.0f)
			{
				gaugeTimer -= Define.deltaTime;
				if (energyGauge == null)
				{
					energyGauge = Instantiate(V3Manager.instanse.enemyGauge) as UIProgressBar;
				}
			}
			else
			{
				if (energyGauge != null)
				{
					DestroyImmediate(energyGauge.gameObject);
					energyGauge = null;
				}
			}
			
			if (energyGauge != null)
			{
				// Maps viewport 0..1 to -`GuiScale`..+`GuiScale`. For example, viewport x 0.75
				// with `GuiScaleX` 10 gives 10*1.5-10 = 5.
				Vector3 screenPos = Define.mainCamera.camera.WorldToViewportPoint(m_Transform.position);
				screenPos.x =  V3Manager.GuiScaleX * (screenPos.x * (2)) - V3Manager.GuiScaleX;
				screenPos.y = V3Manager.GuiScaleY * (screenPos.y * (2)) - V3Manager.GuiScaleY;
				energyGauge.transform.position = screenPos;
				// Text and fill are rebuilt only when life changes.
				if (life_ != life)
				{
					life_ = life;
					energyGauge.transform.FindChild("text").GetComponent<SpriteText>().Text = life + "/" + energe;
					energyGauge.Value = (float)life / (float)energe;
				}
			}
		}
		
		if (Define.timeStop || Define.gameStop == true)
		{
			return;
		}
		
		frameCount++;

		timer += Define.deltaTime;
		// Item tutorial: while an item is selected and no targets remain, the brightness pulses
		// between 0.6 and 1.0 around 0.8.
		if (!bHit && Define.stageManager.itemTutorial)
		{
			if (Define.itemType != ItemType.None && targetCount == 0)
			{
				renderer.material.color = Color.white * (0.8f + Mathf.Sin(timer * 20.0f) * 0.2f);
			}
			else
			{
				renderer.material.color = Color.white;
			}
		}
		
		if (bHit)
		{
			return;
		}
		
		if (Define.gameType == GameType.Challenge & Define.stageStage != StageState.eFail)
		{
			// Challenge mode: an animal more than 10.5 units in x from `challengeDistace` is
			// killed without score.
			if(Mathf.Abs(m_Transform.position.x - Define.challengeDistace)>10.5f)
			{
				if(sound_hit && Define.audioEnable)
				{
					AudioSource.PlayClipAtPoint(sound_hit, Vector3.zero);
				}
				Kill();
				return;
			}
		}
		
		if (Define.gameType == GameType.Bowling || Define.gameType == GameType.Apple)
		{
			// Bowling/Apple animals stay on the spot and sway ±10 degrees in yaw. This branch
			// always returns before the walk logic.
			motionTimer1 += Define.deltaTime * 5 * Bowling_RotSpeed;
			float ratot = Mathf.Sin(motionTimer1);
			m_Transform.rotation = beginRot * Quaternion.Euler(0,ratot * 10,0);
			if (pingPong_Distance != 0)
			{
				if (Define.stageTimer > pingPong_Delay)
				{
					// Example: distance 4, speed 1, delay 0 at stage time 5 gives `PingPong(5,4)`
					// = 3 units from `start_Pos` along the rotated axis.
					m_Transform.position = start_Pos + Define.groundRotation * Quaternion.Euler(0, 0, pingPong_Angle) * new Vector3(Mathf.PingPong((Define.stageTimer - pingPong_Delay) * pingPong_Speed, pingPong_Distance), 0, 0);
				}
			}
			return;
		}
		else
		{
			// Entrance, first second only. `beginPos` shifts by `challengeAddDistace` each frame,
			// and the animal lerps in from the appear offset. Ground animals arrive after 0.5 s
			// (`timer*2` clamped); fliers take the full second.
			if (timer < 1f && myTrack != null && arriveEndline == false)
			{
				beginPos.x += Define.challengeAddDistace;
				if (isFry == true)
				{
					m_Transform.position = Vector3.Lerp(beginPos + Define.animalBirdAppearPos, beginPos, timer) + new Vector3(0,0,GetCloseAnimal());
					m_Transform.rotation = Quaternion.Slerp(Define.animalBirdAppearRot, beginRot, timer);
				}
				else
				{
					m_Transform.position = Vector3.Lerp(beginPos + Define.animalAppearPos, beginPos, Mathf.Clamp01(timer * 2)) + new Vector3(0,0,GetCloseAnimal());
					m_Transform.rotation = Quaternion.Slerp(Define.animalAppearRot, beginRot, timer);
				}
			}
			else if ((m_Transform.position.x >= 9f + Define.challengeDistace && runAway == false) || arriveEndline == true)
			{
				if (arriveEndline == false)
				{
					// First frame at the line: x is snapped to the line, and `timer` restarts so
					// the 2-second wait and the jump are timed from here.
					arriveEndline = true;
					position = m_Transform.position;
					position.x = 9f + Define.challengeDistace;
					timer = 0.0f;
					beginRot = m_Transform.rotation;
					m_Transform.position = position;
					beginPos = position;
				}
				else if (timer > 2.0f)
				{
					// The jump lasts 0.2 s. It rises to 2 units along `sin(pi*t/2)` and moves
					// forward `t*(1-collisionWidth)`. For example, with width 0.4 at `timer` 2.1:
					// t=0.5, height≈1.41, forward 0.3.
					float t = Mathf.Clamp01((timer - 2.0f) * 5.0f);
					
					float mergePosSpeed = Mathf.Max(0,1.0f - collisionWidth);
					
					m_Transform.position = beginPos + Vector3.up * Mathf.Sin(Mathf.PI * t * 0.5f) * 2 + Vector3.right * t * mergePosSpeed;
					m_Transform.rotation = Quaternion.Slerp(Define.animalJumpReadyRot, Define.animalJumpGoRot, t);
					if (t >= 1.0f)
					{
						bool bEnemy = false;
						if (Define.gameType == GameType.Challenge)
						{
							// In Challenge mode, an animal landing below 5 + `challengeDistace`
							// skips the damage block.
							if (m_Transform.position.x < 5.0f + Define.challengeDistace)
							{
								bEnemy = true;
							}
						}
						
						if (bEnemy == false)
						{
							// With a shield the player gets only a white flash and a steel sound.
							// `shieldCount` itself is not changed here.
							if (Define.shieldCount > 0)
							{
								Define.screenEffect.SetFade(3,Color.white);
								if (Define.audioEnable)
								{
									AudioSource.PlayClipAtPoint(Define.player.sound_hitSteel, Vector3.zero);
								}
							}
							else
							{
								if (Define.audioEnable)
								{
									AudioSource.PlayClipAtPoint(Define.player.sound_hitWall, Vector3.zero);
								}
								
								if (Define.gameType == GameType.Challenge)
								{
									Define.challengeManager.byAnimalBoost = true;
									Define.challengeManager.ScrollBoost(true, 30f);
								}
								
								iPhoneUtils.Vibrate();
								if (Define.flyArrow == false)
								{
									Define.mainCamera.Hit(1.0f,Vector3.zero);
								}
								Define.smokeManager.AddSmoke(m_Transform.position + new Vector3(collisionWidth,collisionWidth,0.0f));
								// `noDead` skips the loss. The clamp keeps lives within
								// 0..`MaxLifeNum`, and the red flash shows only while lives
								// remain.
								if (Define.noDead == false)
								{
									Define.LifeNum--;
								}
								Define.LifeNum = Mathf.Clamp(Define.LifeNum,0, Define.MaxLifeNum);
								if (Define.LifeNum > 0)
								{
									Define.screenEffect.SetFade(3,Color.red);
								}
							}
						}
						
						// After landing, the animal falls away as a physics body and is removed
						// after 1 s, with no score.
						bHit = true;
						ChangeRigidbody();
						rigidbody.AddForce(Vector3.left * 100);
						Destroy(gameObject,1f);
					}
				}
				else
				{
					// During the 2-second wait, `timer*0.5` reaches 1 exactly when the jump
					// begins, so the tilt into the ready pose completes on time.
					m_Transform.rotation = Quaternion.Slerp(beginRot, Define.animalJumpReadyRot, timer * 0.5f);
				}
			}
			else
			{
				if (runStart == false)
				{
					runStart = true;
					m_Transform.position = beginPos;
					m_Transform.rotation = beginRot;
					position = beginPos;
				}
				
				if (bHit == false)
				{
					motionTimer1 += Define.deltaTime * speedMotion;
					motionTimer2 += Define.deltaTime;
					// Clamping makes the wind sway fade in over the first second of walking.
					motionTimer2 = Mathf.Clamp01(motionTimer2);
					
					Vector3 pos = position;

					// Sway angle in degrees about z. For example, noise 0, `Define.wind` 2 and
					// ramp 1 give -8.
					float wind = (m_Wave_y.GetValue() * 60 + -Define.wind * 4 ) * motionTimer2;

					if (myTrack != null)
					{
						// Every 30 frames outside Challenge mode: a scared animal re-checks for a
						// lion or tiger (or, for sheep, a wolf) behind it, meaning at smaller x,
						// within 8 units. If none is found, the animal returns to `firstSpeed` and
						// loses its emoticon.
						if (frameCount % 30 == 1 && Define.gameType != GameType.Challenge)
						{
							if (bScary == true)
							{
								bScary = false;
								for (int i = 0; i < myTrack.animals.Count; i++)
								{
									if (myTrack.animals[i] != this)
									{
										if (myTrack.animals[i].type == AnimalType.eLion || myTrack.animals[i].type == AnimalType.eTiger)
										{
											if (m_Transform.position.x > myTrack.animals[i].m_Transform.position.x)
											{
												if (Mathf.Abs (m_Transform.position.x - myTrack.animals[i].m_Transform.position.x) < 8)
												{
													bScary = true;
													break;
												}
											}
										}
										else if (myTrack.animals[i].type == AnimalType.eWolf)
										{
											if (type == AnimalType.eSheep1 || type == AnimalType.eSheep2)
											{
												if (m_Transform.position.x > myTrack.animals[i].m_Transform.position.x)
												{
													if (Mathf.Abs (m_Transform.position.x - myTrack.animals[i].m_Transform.position.x) < 8)
													{
														bScary = true;
														break;
													}
												}
											}
										}
									}
								}
								if (bScary == false)
								{
									speed = firstSpeed;
									
									if (spriteEmoticon != null)
									{
										Destroy (spriteEmoticon.gameObject);
										spriteEmoticon = null;
									}
								}
							}
							else if (bScary == false && isFry == false)
							{
								if (mass < 2)
								{
									for (int i = 0; i < myTrack.animals.Count; i++)
									{
										if (myTrack.animals[i] != this)
										{
											if (myTrack.animals[i].type == AnimalType.eLion || myTrack.animals[i].type == AnimalType.eTiger)
											{
												if (m_Transform.position.x > myTrack.animals[i].m_Transform.position.x)
												{
													if (Mathf.Abs (m_Transform.position.x - myTrack.animals[i].m_Transform.position.x) < 8)
													{
														bScary = true;
														speed += speed * 0.5f;
														if (spriteEmoticon == null)
														{
															GameObject emoticonImage = new GameObject("emotion");
															emoticonImage.transform.parent = m_Transform;
															spriteEmoticon = emoticonImage.AddComponent<SimpleSprite> ();
															// Uses the 48x48 frame at pixel (0,48), placed from
															// the collider bounds.
															spriteEmoticon.Setup (1,1, new Vector2(0,48), new Vector2(48,48), V3Manager.instanse.emotionMat);
															spriteEmoticon.transform.localPosition = new Vector3(-collider.bounds.size.x * 0.4f, 0,collider.bounds.size.y * 1.1f);
														}
														break;
													}
												}
											}
											else if (myTrack.animals[i].type == AnimalType.eWolf)
											{
												if (type == AnimalType.eSheep1 || type == AnimalType.eSheep2)
												{
													if (m_Transform.position.x > myTrack.animals[i].m_Transform.position.x)
													{
														if (Mathf.Abs (m_Transform.position.x - myTrack.animals[i].m_Transform.position.x) < 8)
														{
															bScary = true;
															speed += speed * 1;
															if (spriteEmoticon == null)
															{
																GameObject emoticonImage = new GameObject("emotion");
																emoticonImage.transform.parent = m_Transform;
																spriteEmoticon = emoticonImage.AddComponent<SimpleSprite> ();
																spriteEmoticon.Setup (1,1, new Vector2(0,48), new Vector2(48,48), V3Manager.instanse.emotionMat);
																spriteEmoticon.transform.localPosition = new Vector3(-collider.bounds.size.x * 0.4f, 0,collider.bounds.size.y * 1.1f);
															}
															break;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					
					
					if (bWait == true)
					{
						// Waiting animals keep their position and only shake ±6 degrees in yaw.
						m_Transform.rotation = beginRot * Quaternion.Euler(0,Mathf.Sin(Time.time * 10) * 6,0);
					}
					else
					{
						// Each gait adds (`speed` + `challengeAnimalSpeedAdd`) per second to x
						// plus its own bob and tilt. Gaits scaled by \|sin\| move in hops, and
						// gaits that wrap `motionTimer1` rest between runs while keeping their
						// last height.
						switch(type)
						{
						case AnimalType.eBearBaby:
							{
								float ratot = Mathf.Sin(motionTimer1 * 5);
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot * Quaternion.Euler(0,ratot * 10,ratot * 10);
							}
							break;
						case AnimalType.eBearFather:
							{
								float ratot = Mathf.Sin(motionTimer1 * 1);
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot * Quaternion.Euler(0,ratot * 5,ratot * 5);
							}
							break;
						case AnimalType.eBearMother:
						case AnimalType.eBearMother_BT:
							{
								float ratot = Mathf.Sin(motionTimer1 * 1);
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot * Quaternion.Euler(0,ratot * 5,ratot * 5);
							}
							break;
						case AnimalType.eGiraffe1:
						case AnimalType.eGiraffe2:
							{
								float ratot = Mathf.Sin(motionTimer1 * 10) + 1;
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								pos.y = beginPos.y + ratot * 0.05f;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind * 0.5f) * beginRot;
							}
							break;
						case AnimalType.eBird1:
						case AnimalType.eBird2:
							{
								float ratot = Mathf.Sin(motionTimer1 * 2);
								float ratot2 = Mathf.Sin(motionTimer1 * 10);
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								pos.y = beginPos.y + ratot * 0.2f + ratot2 * 0.05f;
							}
							break;
						case AnimalType.eBird3:
							{
								float ratot = Mathf.Sin(motionTimer1 * 2);
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								pos.y = beginPos.y + ratot * 0.2f;
							}
							break;
						case AnimalType.eRabbit1:
						case AnimalType.eRabbit2:
							{
								// Rabbit: hops while the phase is below pi, stands still until 1.5
								// pi, then the cycle restarts.
								if (motionTimer1 < Mathf.PI)
								{
									float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 5));
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime * ratot;
									pos.y = beginPos.y + ratot * 0.4f;
								}
								else if (motionTimer1 > Mathf.PI * 1.5f)
								{
									motionTimer1 = 0.0f;
								}
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot;
							}
							break;
						case AnimalType.eSheep1:
						case AnimalType.eSheep2:
							{
								// Sheep walk until phase 5, leaning to -10 degrees by phase 0.5.
								// They then stand and straighten back to 0 at phase 7, where the
								// cycle restarts.
								if (motionTimer1 < 5.0f)
								{
									float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 5));
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
									pos.y = beginPos.y + ratot * 0.1f;
									m_Transform.rotation = Quaternion.Euler (0, 0, wind + Mathf.Max(-10.0f , motionTimer1 * -20.0f)) * beginRot;
								}
								else
								{
									m_Transform.rotation = Quaternion.Euler (0, 0, wind + -10.0f + (motionTimer1 - 5.0f) * 5.0f) * beginRot;
									if(motionTimer1 > 7.0f)
									{
										motionTimer1 = 0.0f;
									}
								}
							}
							break;
						case AnimalType.eTiger:
							{
								float ratot = Mathf.Sin(motionTimer1 * 10);
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								pos.y = beginPos.y + ratot * 0.1f;
								m_Transform.rotation = Quaternion.Euler(0, 0, wind + ratot * 5) * beginRot;
							}
							break;
						case AnimalType.eLion:
							{
								float ratot = Mathf.Sin(motionTimer1 * 5);
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								pos.y = beginPos.y + ratot * 0.1f;
								m_Transform.rotation = Quaternion.Euler(0, 0, wind + ratot * 5) * beginRot;
							}
							break;
						case AnimalType.eMonkey1:
						case AnimalType.eMonkey2:
							{
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								// Monkey rolls like a wheel of radius `collisionWidth`: the angle
								// drops 40 degrees per phase unit and y = base + w(1-cos), so the
								// pivot rises by 2w at half a turn.
								float wind2 = wind - motionTimer1 * 40;
								pos.y = beginPos.y - (collisionWidth * Mathf.Cos(wind2 * Mathf.Deg2Rad)) + collisionWidth;
								m_Transform.rotation = Quaternion.Euler(0, 0, wind2) * beginRot;
							}
							break;
						case AnimalType.eWolf:
							{
								if (motionTimer1 < Mathf.PI)
								{
									float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 10));
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime * ratot;
									pos.y = beginPos.y + ratot * (0.1f);
								}
								else if (motionTimer1 > Mathf.PI * 1.5f)
								{
									motionTimer1 = 0.0f;
								}
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot;
							}
							break;
						case AnimalType.eZebra:
							{
								// Zebra gait frequency is capped by speed 2.
								float ratot = (Mathf.Sin(motionTimer1 * 20 * Mathf.Min (speed, 2)) + 1) * 0.5f;
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								m_Transform.rotation = Quaternion.Euler(0, 0, wind + -20 + ratot * 10) * beginRot;
							}
							break;
						case AnimalType.eTurtle:
							{
								float ratot = Mathf.Sin(motionTimer1 * 3);
								// Turtle advances only during the positive half of each sine
								// cycle.
								if (ratot > 0)
								{
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
									pos.y = beginPos.y + ratot * 0.1f;
								}
								m_Transform.rotation = Quaternion.Euler(0, 0, wind + ratot * 5) * beginRot;
							}
							break;
						case AnimalType.eKangaroo:
							{
								float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 1.5f)) * 5;
								// Kangaroo height ranges 0..5, but it advances and updates height
								// only while below 3.
								if (ratot < 3)
								{
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
									pos.y = beginPos.y + ratot;
								}
								m_Transform.rotation = Quaternion.Euler(0, 0, wind + ratot * 6) * beginRot;
							}
							break;
						case AnimalType.eWildpig:
							{
								float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 10.0f));
								// Wild pig hops until phase pi, bounces in place with double
								// height until 2 pi, then restarts.
								if (motionTimer1 < Mathf.PI)
								{
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime * ratot;
									pos.y = beginPos.y + ratot * 0.1f;
								}
								else
								{
									pos.y = beginPos.y + ratot * 0.2f;
									if (motionTimer1 > Mathf.PI * 2)
									{
										motionTimer1 = 0.0f;
									}
								}
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot;
							}
							break;
						case AnimalType.eCheetah:
							{
								float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 20.0f));
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime * ratot;
								pos.y = beginPos.y + ratot * 0.2f;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot;
							}
							break;
						case AnimalType.eCat:
							{
								float ratot = Mathf.Abs(Mathf.PingPong(motionTimer1 * 4, 1)) * 0.4f;
								if (ratot > 0)
								{
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime * ratot;
								}
								
								// Cat and mole heights fade to zero as x approaches `trackWidth`-2
								// from `challengeDistace`. For example, with `trackWidth` 10 at
								// distance 7.5, the factor is 10-9.5 = 0.5.
								ratot *= Mathf.Clamp01(Define.animalMaker.trackWidth - (Mathf.Abs(Define.challengeDistace - pos.x) + 2));
								pos.y = beginPos.y + ratot;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind - ratot * 30) * beginRot;
							}
							break;
						case AnimalType.eDog:
							{
								float ratot = Mathf.Abs(Mathf.PingPong(motionTimer1 * 3, 1)) * 0.6f;
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								pos.y = beginPos.y +ratot;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind + ratot * 30) * beginRot;
							}
							break;
						case AnimalType.eMole:
							{
								float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 5));
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								float ratot2 = Mathf.Clamp01(Define.animalMaker.trackWidth - (Mathf.Abs(Define.challengeDistace - pos.x) + 2));
								pos.y = beginPos.y + Mathf.Sin(pos.x * 1.5f) * ratot2 + ratot2 * -1.5f;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind + ratot * 10) * beginRot;
							}
							break;
						case AnimalType.eFox:
							{
								// Fox follows the sheep timing with a faster bob.
								if (motionTimer1 < 5.0f)
								{
									float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 10));
									pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
									pos.y = beginPos.y + ratot * 0.1f;
									m_Transform.rotation = Quaternion.Euler (0, 0, wind + Mathf.Max(-10.0f , motionTimer1 * -20.0f)) * beginRot;
								}
								else
								{
									m_Transform.rotation = Quaternion.Euler (0, 0, wind + -10.0f + (motionTimer1 - 5.0f) * 5.0f) * beginRot;
									if(motionTimer1 > 7.0f)
									{
										motionTimer1 = 0.0f;
									}
								}
							}
							break;
						case AnimalType.eRacoon:
							{
								float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 10));
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime * ratot;
								pos.y = beginPos.y + ratot * 0.1f;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot;
							}
							break;
						default:
							{
								float ratot = Mathf.Abs(Mathf.Sin(motionTimer1 * 5));
								pos.x += (speed + Define.challengeAnimalSpeedAdd) * Define.deltaTime;
								pos.y = beginPos.y + ratot * 0.1f;
								m_Transform.rotation = Quaternion.Euler (0, 0, wind) * beginRot;
							}
							break;
						}
					}
					position = pos;
					// The damage wobble and crowding z are added only here, so `position` stays
					// clean.
					m_Transform.position = position + new Vector3(0,m_Wave_damage.GetValue(), GetCloseAnimal());
				}
			}
		}
		
		if (spriteEmoticon != null)
		{
			if (bScary == true)
			{
				// `(int)(timer*10)%2` flips every 0.1 s. Scared frames sit at x 0/48, the angry
				// frames set by `HitMiss` at 96/144.
				if ((int)(timer * 10) % 2 == 1)
				{
					spriteEmoticon.SetLowerLeftPixel (0, 48);
				}
				else
				{
					spriteEmoticon.SetLowerLeftPixel (48, 48);
				}
			}
			else
			{
				if ((int)(timer * 10) % 2 == 1)
				{
					spriteEmoticon.SetLowerLeftPixel (96, 48);
				}
				else
				{
					spriteEmoticon.SetLowerLeftPixel (144, 48);
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// Only this animal's `runAway` flag is checked.
		if (runAway == false)
		{
			Animal animal = collision.gameObject.GetComponent<Animal>();
			if (animal)
			{
				// Both directions are handled, so the knock-over happens whichever animal receives
				// the event. A downed animal of equal or greater mass fells a standing one when
				// its velocity sqrMagnitude exceeds 5 (about 2.24 units/s) or its angular
				// sqrMagnitude exceeds 2.
				if (bHit == false && animal.bHit && animal.mass >= mass)
				{
					if (animal.rigidbody.velocity.sqrMagnitude > 5.0f || animal.rigidbody.angularVelocity.sqrMagnitude > 2.0f)
					{
						Vector3 in_Pos = m_Transform.position;
						if (collision.contacts.Length > 0)
						{
							in_Pos = collision.contacts[0].point;
						}
						HitbyAnimal(in_Pos);
					}
				}
				if (bHit == true && animal.bHit == false && animal.mass <= mass)
				{
					if (rigidbody.velocity.sqrMagnitude > 5.0f || rigidbody.angularVelocity.sqrMagnitude > 2.0f)
					{
						Vector3 in_Pos = m_Transform.position;
						if (collision.contacts.Length > 0)
						{
							in_Pos = collision.contacts[0].point;
						}
						animal.HitbyAnimal (in_Pos);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Scores like an arrow kill but applies no force. The collision itself moves the body once
	/// `ChangeRigidbody` frees it.
	/// </summary>
	public void HitbyAnimal(Vector3 in_Pos)
	{
		if (bHit == false)
		{
			if (Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(Define.player.sound_collision, Vector3.zero);
			}
			
			Define.animalCount_kill++;
			Define.animalCount_comboKill++;
			
			if (Define.stageTimer - comboTimer < 1.5f)
			{
				Define.HitPerfectTimer = 1.0f;
			}
			else
			{
				Define.HitGreatTimer = 1.0f;
			}
			
			comboTimer = Define.stageTimer;
			
			Define.calculatePoint(point);
			V3Manager.instanse.AddGetCoin(point, in_Pos);
			
			Define.stageManager.arrowTimer = 4.0f;
			
			bHit = true;
			ChangeRigidbody();
			Destroy(gameObject,destroyDelayTime);
			Define.smokeManager.AddSmoke(in_Pos);
		}
	}
	
	/// <summary>
	/// Returns a z shift (≤0) that pushes this animal sideways when standing neighbours of equal or
	/// greater width overlap it in x. Each overlap adds up to 0.3. For example, widths 0.5 and 0.5
	/// at dx 1.2 give 1.2-1.5 = -0.3, so z is -0.3. An equal-width neighbour with a smaller `timer`
	/// never pushes.
	/// </summary>
	float GetCloseAnimal()
	{
		float z = 0;
		if (myTrack != null)
		{
			foreach (Animal animal in myTrack.animals)
			{
				if (animal.collisionWidth >= collisionWidth && animal != this)
				{
					if (animal.bHit == false)
					{
						float dis = Mathf.Abs(animal.m_Transform.position.x - m_Transform.position.x);
						
						dis -= (animal.collisionWidth + collisionWidth + 0.5f);
						
						if (animal.collisionWidth == collisionWidth && animal.timer < timer)
						{
							dis = 0;
						}
						
						if (dis < 0)
						{
							dis = Mathf.Min(-dis, 0.3f);
						
							z -= dis;
						}
					}
				}
			}
		}
		return z;
	}
	
	/// <summary>
	/// Stops forward motion for good, since nothing here clears `bWait`.
	/// </summary>
	public void Wait()
	{
		bWait = true;
	}
	
	public void RunAway()
	{
		// Speed 7, exempt from the end line and from collision knock-overs.
		speed = 7;
		runAway = true;
	}
	
	/// <summary>
	/// Knock-down without score, force or sound.
	/// </summary>
	public void Kill()
	{
		if (bHit == false)
		{
			bHit = true;
			ChangeRigidbody();
			Destroy(gameObject,destroyDelayTime);
		}
	}
	
	/// <summary>
	/// The scoring block runs once, but the torque, upward push of 320, sideways ±150 and purple
	/// tint apply on every call.
	/// </summary>
	public void UFOlight(bool bRight)
	{
		if (bHit == false)
		{
			if (Define.stageTimer - comboTimer < 1.5f)
			{
				Define.HitPerfectTimer = 1.0f;
			}
			else
			{
				Define.HitGreatTimer = 1.0f;
			}
			
			comboTimer = Define.stageTimer;
			
			bHit = true;
			
			Define.animalCount_kill++;
			Define.animalCount_comboKill++;
			Define.calculatePoint(point);
			V3Manager.instanse.AddGetCoin(point, m_Transform.position);
			ChangeRigidbody();
			Destroy(gameObject,destroyDelayTime);
		}
		rigidbody.AddTorque(UnityEngine.Random.insideUnitSphere * 100);
		if (bRight)
		{
			rigidbody.AddForce(Vector3.up * 320 + Vector3.right * 150);
		}
		else
		{
			rigidbody.AddForce(Vector3.up * 320 - Vector3.right * 150);
		}
		renderer.material.color = new Color (0.7f,0.4f,0.7f);
	}
	
	/// <summary>
	/// Like `UFOlight`, but with a straight upward push of 200 and a dark tint applied on every
	/// call.
	/// </summary>
	public void Thunderbolt()
	{
		if (bHit == false)
		{
			if (Define.stageTimer - comboTimer < 1.5f)
			{
				Define.HitPerfectTimer = 1.0f;
			}
			else
			{
				Define.HitGreatTimer = 1.0f;
			}
			
			comboTimer = Define.stageTimer;
			
			bHit = true;
			
			Define.animalCount_kill++;
			Define.animalCount_comboKill++;
			Define.calculatePoint(point);
			V3Manager.instanse.AddGetCoin(point, m_Transform.position);
			ChangeRigidbody();
			Destroy(gameObject,destroyDelayTime);
		}
		rigidbody.AddTorque(UnityEngine.Random.insideUnitSphere * 100);
		rigidbody.AddForce(Vector3.up * 200);
		renderer.material.color = new Color (0.3f,0.3f,0.3f);
	}
	
	public void HitBoom(Vector3 in_Pos)
	{
		if (bHit == false)
		{
			if (Define.stageTimer - comboTimer < 1.5f)
			{
				Define.HitPerfectTimer = 1.0f;
			}
			else
			{
				Define.HitGreatTimer = 1.0f;
			}
			
			comboTimer = Define.stageTimer;
			
			bHit = true;
			
			Define.animalCount_kill++;
			Define.animalCount_comboKill++;
			Define.calculatePoint(point);
			V3Manager.instanse.AddGetCoin(point, m_Transform.position);
			ChangeRigidbody();
			Destroy(gameObject,destroyDelayTime);
		}
		
		// Push of 300 away from `in_Pos` plus 300 up. If `in_Pos` equals the animal's position,
		// the normalized offset is zero and only the upward push remains.
		Vector3 addForce = Vector3.zero;
		addForce = m_Transform.position - in_Pos;
		addForce = addForce.normalized * 300;
		rigidbody.AddForce(Vector3.up * 300 + addForce);
	}
	
	public void HitMiss()
	{
		// A turtle only plays its hit sound on a miss.
		if (type == AnimalType.eTurtle)
		{
			if(sound_hit && Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(sound_hit, Vector3.zero);
			}
			return;
		}
		
		if (angrySpeed > 0.01f && Define.stageManager.gameType == GameType.Normal)
		{
			renderer.material.color = angryColor;
			speed = angrySpeed;
			
			if (angrySpeed > 0 && spriteEmoticon == null)
			{
				GameObject emoticonImage = new GameObject ("emotion");
				emoticonImage.transform.parent = m_Transform;
				spriteEmoticon = emoticonImage.AddComponent<SimpleSprite> ();
				spriteEmoticon.Setup (1, 1, new Vector2 (96, 48), new Vector2 (48, 48),
				                      V3Manager.instanse.emotionMat);
				spriteEmoticon.transform.localPosition = new Vector3 (-collider.bounds.size.x * 0.35f, 0, collider.bounds.size.y * 1.1f);
			}
		}
		// Starts the wind-sway noise after any non-turtle miss.
		m_Wave_y.Setup(1, 0.1f, 5, UnityEngine.Random.value * 100);
	}
	
	public bool SendDamage(Vector3 in_pos, int in_damage)
	{
		// Shows the gauge for 3 s. Life drops even for a downed animal.
		gaugeTimer = 3;
		life -= in_damage;
		
		if (bHit == false)
		{
			if (Define.gameType == GameType.Challenge)
			{
				ShowDamage show = Instantiate(V3Manager.instanse.objShowDamage) as ShowDamage;
				show.damage = in_damage;
				show.start = true;
				show.makePosition = in_pos;
			}
		}
		
		// Returns true once life is gone and clamps it at 0. For example, energe 3 with two
		// 2-damage hits gives 1, then 0 and true.
		if (life <= 0)
		{
			life = 0;
			return true;
		}
		
		return false;
	}
	
	public bool Hit()
	{
		// Decremented before the `bHit` check, and the arrow timer is refreshed even for downed
		// animals.
		targetCount--;
		Define.stageManager.arrowTimer = 4.0f;
		if (bHit)
		{
			return false;
		}
		
		// With no item selected, any hit kills at once.
		if (Define.itemType == ItemType.None)
		{
			targetCount = 0;
		}
		
		if (Define.arrowPowerOn == true)
		{
			Define.arrowWaitForSeconds = 0f;
		}
		
		Define.ChallengeScroll_AnimalHit();
		
		if (targetCount <= 0)
		{
			Define.animalCount_kill++;
			Define.animalCount_comboKill++;
			Define.calculatePoint(point);
			V3Manager.instanse.AddGetCoin(point, m_Transform.position);
			
			bHit = true;
			ChangeRigidbody();
			
			// Knock direction: arrow x mirrored, y set to 1, z 0, normalized, negated, then
			// rotated by `groundRotation`.
			Vector3 holdArrowDirection = Define.arrowDirection;
			holdArrowDirection.x = -holdArrowDirection.x;
			holdArrowDirection.y = 1;
			holdArrowDirection.z = 0;
			holdArrowDirection.Normalize();
			holdArrowDirection = Define.groundRotation * -holdArrowDirection;
			
			if (Define.arrowPowerOn == true)
			{
				rigidbody.AddForce(holdArrowDirection * Define.player.powerShot_Force);
			}
			else
			{
				rigidbody.AddForce(hitForce);
				rigidbody.AddTorque(hitTorque);
			}
			
			// These types also reset `arrowWaitForSeconds` on a kill.
			if (type == AnimalType.eRhino || type == AnimalType.eGiraffe1 || type == AnimalType.eGiraffe2)
			{
				Define.arrowWaitForSeconds = 0f;
			}
			
			if (sound_hit && Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(sound_hit, Vector3.zero);
			}
			Destroy(gameObject,destroyDelayTime);
			// Sinks the body once it comes to rest, before the delayed `Destroy` removes it.
			StartCoroutine(State_Destroy());
		}
		else
		{
			// A non-lethal hit starts the vertical wobble. Returns true whenever the animal was
			// still standing.
			m_Wave_damage.Setup(1, 0.16f, 5, UnityEngine.Random.value * 100);
		}
		return true;
	}
	
	/// <summary>
	/// Challenge throw: the kill is decided by life through `SendDamage`, and it returns true only
	/// on a kill.
	/// </summary>
	public bool HitThrowChallenge(Vector3 in_pos, int in_damage)
	{
		if (bHit)
		{
			return false;
		}
		
		if (Define.arrowPowerOn == true)
		{
			Define.arrowWaitForSeconds = 0f;
		}
		
		Define.ChallengeScroll_AnimalHit();
		
		if (SendDamage(in_pos, in_damage))
		{
			Define.animalCount_kill++;
			Define.animalCount_comboKill++;
			Define.calculatePoint(point);
			V3Manager.instanse.AddGetCoin(point, in_pos);
			
			bHit = true;
			ChangeRigidbody();
			
			Vector3 holdArrowDirection = Define.arrowDirection;
			holdArrowDirection.x = -holdArrowDirection.x;
			holdArrowDirection.y = 1;
			holdArrowDirection.z = 0;
			holdArrowDirection.Normalize();
			holdArrowDirection = Define.groundRotation * -holdArrowDirection;
			
			if (Define.arrowPowerOn == true)
			{
				rigidbody.AddForce(holdArrowDirection * Define.player.powerShot_Force);
			}
			else
			{
				rigidbody.AddForce(hitForce);
				rigidbody.AddTorque(hitTorque);
			}
			
			if (type == AnimalType.eRhino || type == AnimalType.eGiraffe1 || type == AnimalType.eGiraffe2)
			{
				Define.arrowWaitForSeconds = 0f;
			}
			
			if (sound_hit && Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(sound_hit, Vector3.zero);
			}
			Destroy(gameObject,destroyDelayTime);
			StartCoroutine(State_Destroy());
			return true;
		}
		
		m_Wave_damage.Setup(1, 0.16f, 5, UnityEngine.Random.value * 100);
		
		return false;
	}
	
	/// <summary>
	/// Applies 1 damage for the gauge, but the kill is decided by `targetCount`, as in Hit.
	/// </summary>
	public bool HitThrow(Vector3 in_pos)
	{
		targetCount--;
		Define.stageManager.arrowTimer = 4.0f;
		if (bHit)
		{
			return false;
		}
		
		SendDamage(in_pos, 1);
		
		if (Define.itemType == ItemType.None)
		{
			targetCount = 0;
		}
		
		if (Define.arrowPowerOn == true)
		{
			Define.arrowWaitForSeconds = 0f;
		}
		
		Define.ChallengeScroll_AnimalHit();
		
		if (targetCount <= 0)
		{
			Define.animalCount_kill++;
			Define.animalCount_comboKill++;
			Define.calculatePoint(point);
			V3Manager.instanse.AddGetCoin(point, in_pos);
			
			bHit = true;
			ChangeRigidbody();
			
			Vector3 holdArrowDirection = Define.arrowDirection;
			holdArrowDirection.x = -holdArrowDirection.x;
			holdArrowDirection.y = 1;
			holdArrowDirection.z = 0;
			holdArrowDirection.Normalize();
			holdArrowDirection = Define.groundRotation * -holdArrowDirection;
			
			if (Define.arrowPowerOn == true)
			{
				rigidbody.AddForce(holdArrowDirection * Define.player.powerShot_Force);
			}
			else
			{
				rigidbody.AddForce(hitForce);
				rigidbody.AddTorque(hitTorque);
			}
			
			if (type == AnimalType.eRhino || type == AnimalType.eGiraffe1 || type == AnimalType.eGiraffe2)
			{
				Define.arrowWaitForSeconds = 0f;
			}
			
			if (sound_hit && Define.audioEnable)
			{
				AudioSource.PlayClipAtPoint(sound_hit, Vector3.zero);
			}
			Destroy(gameObject,destroyDelayTime);
			StartCoroutine(State_Destroy());
		}
		
		return true;
	}
	
	/// <summary>
	/// Turns the walker into a free body: grey tint, layer 12, convex `MeshCollider` (the cast
	/// assumes that collider type) and all constraints released.
	/// </summary>
	void ChangeRigidbody()
	{
		if (spriteEmoticon != null)
		{
			Destroy (spriteEmoticon.gameObject);
			spriteEmoticon = null;
		}
		
		renderer.material.color = new Color(0.7f,0.7f,0.7f);
		gameObject.layer = 12;
		((MeshCollider)collider).convex = true;
		rigidbody.constraints = RigidbodyConstraints.None;
		if (animalCount_liveCount == false)
		{
			animalCount_liveCount = true;
			Define.animalCount_liveCount--;
		}
	}
	
	/// <summary>
	/// Waits 2 s, then waits until the rigidbody sleeps. From then on it freezes the body and
	/// lowers it 1 unit per second every frame until `Destroy` (scheduled at 3 s) removes it.
	/// </summary>
	IEnumerator State_Destroy()
	{
		yield return new WaitForSeconds(2f);
		bool sleep = rigidbody.IsSleeping();
		while(true)
		{
			if (sleep == false)
			{
				sleep = rigidbody.IsSleeping();
			}
			
			if (sleep)
			{
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				m_Transform.position -= Vector3.up * Define.deltaTime;
			}
			yield return 0;
		}
	}
}
