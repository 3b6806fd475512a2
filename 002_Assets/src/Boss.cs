/*
 * A boss enemy driven by a chain of coroutines: Start begins State_Idle, idle hands over to
 * State_Run, and running ends in State_Attack or State_Idle, with attacks returning to running.
 * Hit stops whichever state is active and then either starts State_Hit, which also returns to
 * running, or plays the death. Update derives speedLevel from the remaining share of all bosses'
 * life and the stage timer. It also builds the rotation from throwRot, idleRot and the noise wave
 * that the states write. Bosses share Define.bossList to avoid each other and to set attack odds.
 */
using UnityEngine;
using System.Collections;

public class Boss : MonoBehaviour {
	[System.NonSerialized]
	public Transform m_Transform;

	[System.NonSerialized]
	public BossState state;
	public int life = 3;

	public Vector3 firePos = Vector3.zero;
	/// <summary>
	/// Run area bounds in world x and z as (min, max); State_Run turns the boss back at these
	/// edges, and the gizmo draws the two z edges at height 2.
	/// </summary>
	Vector2 runRangeX = new Vector2 (-7, 7);
	Vector2 runRangeZ = new Vector2 (-6, 0);

	/// <summary>
	/// Base rotation captured in Start; Update applies the sway and throw angles on top of it.
	/// </summary>
	Quaternion localRot;

	[System.NonSerialized]
	public static int allLife = 0;	//元のライフ
	[System.NonSerialized]
	public static int allLifeCount = 0;	//残りのライフ
	int lifeCount = 3;	//残りのライフ
	
	//効果音
	public AudioClip sound_damage;
	public AudioClip sound_down;
	public AudioClip sound_throw;

	Vector3 throwRot = Vector3.zero;

	//石攻撃
	public BossBullet bulletObj;
	public BossBullet bulletEmptyObj;

	[System.NonSerialized]
	public Vector3 moveDir = Vector3.zero;

	//運動
	public bool moveFrontBack = false;

	//アイドル回転
	float idleRot = 0;

	//スピードレベル
	public float level = 1;
	float speedLevel = 1;
	
	//チェリーポイント
	public int cherry = 10;
	
	//死んだフラグ
	bool dead = false;
	
	//アニーの攻撃石
	int attackStoneCount = 3;
	
	CNoiseWave m_Wave_x = new CNoiseWave();
	
	/// <summary>
	/// Static, so the 1.5 second attack cooldown checked in State_Run is shared by every boss.
	/// </summary>
	static float attackTimer = 0;
	
	/// <summary>
	/// Zeroes the shared totals that Start then adds to, so the sums cover all bosses only if every
	/// boss's Awake runs before any Start.
	/// </summary>
	void Awake(){
		//アニーの動物カウンター
        allLife = 0;
		allLifeCount = 0;
		m_Transform = transform;
	}
	
	void Start () {
		// The int overload of Random.Range excludes the max, so 3 to 5 stones are counted down
		// before a real bullet.
		attackStoneCount = Random.Range(3, 6);
		Define.animalCount_live ++;
		lifeCount = life;
		allLife += life;
		allLifeCount += life;
		
		localRot = m_Transform.rotation;
		
		Define.bossList.Add(this);
		
		StartCoroutine(State_Idle());
	}
	
	void OnDestroy(){
		Define.bossList.Remove(this);
	}
	
	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.TransformPoint(firePos), 0.3f);
		
		Gizmos.color = Color.blue;
		Gizmos.DrawLine(new Vector3(runRangeX.x, 2, runRangeZ.x), new Vector3(runRangeX.y, 2, runRangeZ.x));
		Gizmos.DrawLine(new Vector3(runRangeX.x, 2, runRangeZ.y), new Vector3(runRangeX.y, 2, runRangeZ.y));
	}
	
	/// <summary>
	/// speedLevel rises as life falls across all bosses: with level 1 and life 1 out of a total 6,
	/// it is 1 + (1 - 1/6) ≈ 1.83. Past 180 on the stage timer it gains 0.5, and past 240 another
	/// 2.5.
	/// </summary>
	void Update (){
		
		//動物の状態に合わせてスピードあげる
		speedLevel = level + (1 - (float)lifeCount / allLife) * 1;
		
		//残り３分
		if(Define.stageTimer > 180)
			speedLevel += 0.5f;
		//ラスト１分
		if(Define.stageTimer > 240)
			speedLevel += 2.5f;
		
		// On a failed stage the coroutines are stopped only on the first frame, before state
		// becomes eWin; after that the boss wobbles 5 degrees around a fixed tilt.
		if(Define.stageStage == StageState.eFail){
			if(state != BossState.eWin)
				StopAllCoroutines();

			float sin = Mathf.Sin(Time.time * 10);
			m_Transform.rotation = Quaternion.Euler(270, 0, 0) * Quaternion.Euler(0, sin * 5, 0);

			state = BossState.eWin;
		}else if(lifeCount > 0){
			m_Transform.rotation = Quaternion.Euler(throwRot.x, throwRot.y, throwRot.z + idleRot + m_Wave_x.GetValue() * 15) * localRot;
		}
	}
	
	public void Hit(){
		StopAllCoroutines();
		
		// allLifeCount only drops while life remains, so hits on a boss already at zero don't
		// lower the shared count.
		if(lifeCount > 0)
			allLifeCount --;
		lifeCount --;
		
		if(lifeCount <= 0){
			// The dead flag limits the death sequence to a single run, even though lifeCount keeps
			// falling on later hits.
			if(dead == false){
				if(Define.audioEnable)
					AudioSource.PlayClipAtPoint(sound_down, Vector3.zero);
				
				dead = true;
				Define.animalCount_live --;
				((MeshCollider)collider).convex = true;	//回転させる為
				// Freeing all constraints and adding torque topples the body before it is
				// destroyed four seconds later.
				rigidbody.constraints = 0;
				rigidbody.AddTorque(Vector3.right * 300);
				
				Destroy(gameObject, 4);

				renderer.material.color = new Color(0.7f, 0.7f, 0.7f);
				
				// Shields are child objects; detaching them lets them fall on their own instead of
				// being destroyed along with the boss.
				for(int i = 0; i < m_Transform.GetChildCount(); i++){
					BossShield boss_shield = m_Transform.GetChild(i).GetComponent<BossShield>();
					if(boss_shield)
						boss_shield.Detach();
				}
			}
		}else{
			StartCoroutine(State_Hit());
		}
	}
	
	IEnumerator State_Idle () {
		state = BossState.eIdle;
		
		idleRot = 0;
		
		float rotTimer = 0;
		// Idle lasts a random time scaled down by speed, e.g. 1 to 1.5 seconds at speedLevel 2;
		// while gameStop is set the loop only yields, so the timer is frozen.
		float timer = Random.Range(2 / speedLevel, 3 / speedLevel);
		while(true){
			if(Define.gameStop){
				yield return 0;
				continue;
			}
			
			timer -= Define.deltaTime;
			rotTimer += Define.deltaTime * 2;
			idleRot  = Mathf.Sin(rotTimer) * 4;
			
			if(timer < 0){
				StartCoroutine(State_Run());
				break;
			}

			yield return 0;
		}
		idleRot = 0;
	}
	
	IEnumerator State_Hit () {
		// Each hit that leaves the boss alive scores points and coins before the recoil.
		Define.animalCount_comboKill ++;
		Define.calculatePoint(10);
		V3Manager.instanse.AddGetCoin(cherry, m_Transform.position);
		
		state = BossState.eHit;
		
		float timerThrow = 0;
		Vector3 throwAngle = new Vector3(30, 8, 0);
		m_Wave_x.Setup(2, 0.1f, 5, Random.value * 100);
		
		if(Define.audioEnable){
			AudioSource.PlayClipAtPoint(sound_damage, Vector3.zero);
			AudioSource.PlayClipAtPoint(Define.player.sound_collision, Vector3.zero);
		}
		// Recoil runs in two phases: about half a second tilting toward throwAngle, then about two
		// seconds easing back to zero, both flashing the material between white and pink.
		while(true){
			timerThrow += Define.deltaTime * 2;
			throwRot = Vector3.Lerp(throwRot, throwAngle, timerThrow);
			if(timerThrow > 1)
				break;
			
			float period = Mathf.Sin(timerThrow * 10);
			if(period > 0)
				renderer.material.color = Color.white;
			else
				renderer.material.color = new Color(1, 0.7f, 0.7f);
			
			yield return 0;
		}
		
		timerThrow = 0;
		throwRot = throwAngle;
		
		while(true){
			timerThrow += Define.deltaTime * 0.5f;
			throwRot = Vector3.Lerp(throwAngle, Vector3.zero, timerThrow);
			if(timerThrow > 1)
				break;
			
			float period = Mathf.Sin(timerThrow * 20);
			if(period > 0)
				renderer.material.color = Color.white;
			else
				renderer.material.color = new Color(1, 0.7f, 0.7f);
			
			yield return 0;
		}
		renderer.material.color = Color.white;		
		StartCoroutine(State_Run());
	}
	
	IEnumerator State_Run () {
		state = BossState.eRun;
		
		// For example, at speedLevel 2 the boss runs for 1.5 to 2.5 seconds at 2.8 units per
		// second.
		float timer = Random.Range(3 / speedLevel, 5 / speedLevel);
		float rotTimer = 0;
		idleRot = 0;
		
		float speed = 1.4f * speedLevel;
		
		moveDir = Vector3.zero;
		
		// Front-back movement is possible only when moveFrontBack is set; otherwise the boss runs
		// sideways, and either way the direction is flipped half the time.
		if(Random.value > 0.5 && moveFrontBack == true)
			moveDir = Define.groundRotation * -Vector3.up;
		else
			moveDir = Define.groundRotation * -Vector3.left;

		if(Random.value > 0.5)
			moveDir = -moveDir;

		while(true){
			
			if(Define.gameStop){
				yield return 0;
				continue;
			}
			
			timer -= Define.deltaTime;
			rotTimer += Define.deltaTime * 30 * Mathf.Clamp(speedLevel, 1, 1.5f);
			idleRot  = Mathf.Sin(rotTimer) * 2;
			
			// Any other boss within 4 units overrides the direction. If it lies mostly along z,
			// this boss moves along x by the sign of dx; otherwise it moves along the rotated up
			// axis by the sign of dz. The last such boss in the list decides.
			foreach(Boss boss in Define.bossList){
				if(boss != this){
					Vector3 dir = boss.m_Transform.position - m_Transform.position;
					dir.y = 0;
					if(dir.magnitude < 4){
						if(Mathf.Abs(dir.x) < Mathf.Abs(dir.z)){
							if(dir.x < 0)
								moveDir = -Vector3.left;
							else
								moveDir = Vector3.left;
						}else{
							if(dir.z < 0)
								moveDir = Define.groundRotation * -Vector3.up;
							else
								moveDir = Define.groundRotation * Vector3.up;
						}
					}
				}
			}

			float speedScale = 1;
			// At an x edge, only a direction still heading outward is reversed, and that frame
			// moves at double speed to get back inside.
			if(runRangeX.x >= m_Transform.position.x){
				if(moveDir.x < 0){
					moveDir.x = -moveDir.x;
					speedScale = 2;
				}
			}else if(runRangeX.y <= m_Transform.position.x){
				if(moveDir.x > 0){
					moveDir.x = -moveDir.x;
					speedScale = 2;
				}
			}

			// At a z edge the whole direction is replaced, which drops any x component.
			if(runRangeZ.x >= m_Transform.position.z){
				if(moveDir.z < 0){
					moveDir = Define.groundRotation * -Vector3.up;
					speedScale = 2;
				}
			}else if(runRangeZ.y <= m_Transform.position.z){
				if(moveDir.z > 0){
					moveDir = Define.groundRotation * Vector3.up;
					speedScale = 2;
				}
			}

			m_Transform.position += moveDir * Define.deltaTime * speed * speedScale;
			
			if(timer < 0)
				break;
			
			yield return 0;
		}

		// Attack odds fall by 0.2 per other boss: 0.9 when alone, 0.5 with two others, and no
		// attack at all with five or more others.
		float attackRatio = 0.9f;
		foreach(Boss boss in Define.bossList){
			if(boss != this){
				attackRatio -= 0.2f;
			}
		}

		if(Random.value < attackRatio && (Time.time - attackTimer) > 1.5f)
			StartCoroutine(State_Attack());
		else
			StartCoroutine(State_Idle());
	}
	
	IEnumerator State_Attack () {
		attackTimer = Time.time;
		
		state = BossState.eAttack;
		
		int bulletNum = 1;
		//何回石を投げるか
		int throwNum = Random.Range(1, 3);
		
		Vector3 throwAngle = new Vector3(10, -15, 0);
		float timerThrow = 0;
		
		// One or two throws, since the max is excluded. Each throw winds up toward throwAngle at
		// 1.5 × speedLevel per second, snaps back at 8 × speedLevel, then waits half a second;
		// these loops don't check gameStop.
		for(int t = 0; t < throwNum; t ++){
			while(true){
				timerThrow += Define.deltaTime * 1.5f * speedLevel;
				throwRot = Vector3.Lerp(throwRot, throwAngle, timerThrow);
				if(timerThrow > 1)
					break;
				
				yield return 0;
			}
			
			timerThrow = 0;
			throwRot = throwAngle;
			
			if(Define.audioEnable)
				AudioSource.PlayClipAtPoint(sound_throw, Vector3.zero);
			
			while(true){
				timerThrow += Define.deltaTime * 8 * speedLevel;
				throwRot = Vector3.Lerp(throwAngle, Vector3.zero, timerThrow);
				if(timerThrow > 1)
					break;
				
				yield return 0;
			}
			timerThrow = 0;
			throwRot = Vector3.zero;
			
			//石生成
			for(int i = 0; i < bulletNum; i ++){
				// attackStoneCount carries over across attacks. When it runs out, a real bullet is
				// thrown and the count restarts at 3 to 5; otherwise an empty one is thrown.
				attackStoneCount --;
				if(attackStoneCount <= 0){
					Instantiate(bulletObj, m_Transform.TransformPoint(firePos), Quaternion.identity);	
					attackStoneCount = Random.Range(3, 6);
				}else{
					Instantiate(bulletEmptyObj, m_Transform.TransformPoint(firePos), Quaternion.identity);	
				}
			}
			
			//次の石までの時間
			yield return new WaitForSeconds(0.5f);
		}
		
		StartCoroutine(State_Run());
	}
}
