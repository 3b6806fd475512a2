/*
 * A thrown stone that flies toward the camera's starting position. State_Fly homes in at 3 units
 * per second with a random drift that fades; within 2 units it switches to State_AttackPlayer,
 * which costs a life unless noDead is set, shakes the camera and fades the screen red. If the
 * player hits it first, Hit scores it and either bursts an empty bullet or sends a real one back
 * through State_AttackBoss, whose collision damages a shield or a boss.
 */
using UnityEngine;
using System.Collections;

public class BossBullet : MonoBehaviour {
	
	[System.NonSerialized]
	public Transform m_Transform;

	/// <summary>
	/// Once either flag is set, Hit ignores the bullet because it is already flying at the player
	/// or back at the bosses.
	/// </summary>
	bool attakPlayer = false;
	bool attakBoss = false;

	/// <summary>
	/// Lets a returned bullet damage only the first shield or boss it touches.
	/// </summary>
	bool attakBossSuccess = false;
	public bool emptyBullet = true;
	Vector3 attackDir = Vector3.zero;

	void Awake(){
		m_Transform = transform;
	}
	
	void Start () {
		StartCoroutine(State_Fly());
	}
	
	public void Hit(Vector3 in_Dir){
		if(attakBoss)
			return;

		if(attakPlayer)
			return;

		Define.animalCount_comboKill ++;
		Define.calculatePoint(2);
		V3Manager.instanse.AddGetCoin(1, m_Transform.position);
		
		attackDir = in_Dir;
		
		StopAllCoroutines();
		
		if(emptyBullet){
			Define.hitParticleEffect.Hit(m_Transform.position);
			Destroy(gameObject);
		}else{
			StartCoroutine(State_AttackBoss());
		}
	}
	
	void OnCollisionEnter(Collision collision){
		if(attakBoss){
			BossShield boss_shield = collision.collider.GetComponent<BossShield>();
			if(boss_shield && attakBossSuccess == false){
				attakBossSuccess = true;
				boss_shield.Hit();
				Define.hitParticleEffect.Hit(collision.contacts[0].point);
			}

			Boss boss = collision.collider.GetComponent<Boss>();
			if(boss && attakBossSuccess == false){
				attakBossSuccess = true;
				boss.Hit();
				Define.hitParticleEffect.Hit(collision.contacts[0].point);
			}
		}
	}
	
	IEnumerator State_Fly () {
		//動きのブレ
		Vector3 randVel = Vector3.zero;
		if(emptyBullet)
			randVel = Random.insideUnitCircle * 1.5f;
		else
			randVel = Random.insideUnitCircle;
		
		while(true){
			
			Vector3 dir = Define.mainCamera.startPosition - m_Transform.position;
			if(attakBoss == false && attakPlayer == false && dir.magnitude < 2){
				StartCoroutine(State_AttackPlayer());		
				break;
			}
			
			dir.Normalize();
			
			// The drift shrinks in proportion to itself each frame, so it decays roughly
			// exponentially while the game runs.
			if(Define.gameStop == false)
				randVel -= randVel * Define.deltaTime;

			m_Transform.position += (dir + randVel) * Define.deltaTime * 3;
			m_Transform.Rotate(new Vector3(-Define.deltaTime * 300, Define.deltaTime * 150, Define.deltaTime * 80));
			
			if(Define.stageStage == StageState.eFail || Define.stageStage == StageState.eSuccess)
				DestroyObject(gameObject);
				
			yield return 0;
		}
	}
	
	IEnumerator State_AttackBoss () {
		attakBoss = true;
		rigidbody.constraints = 0;
		// Launched along the hit direction at 10 units plus an upward 7 and left to physics; it is
		// removed after 7 seconds or as soon as it falls below y -10.
		rigidbody.velocity = attackDir * 10 + Vector3.up * 7;
		
		Destroy(gameObject, 7);
		
		while(true){
			if(m_Transform.position.y < -10){
				Destroy(gameObject);
			}
			
			yield return 0;
		}
	}
	
	IEnumerator State_AttackPlayer () {
		attakPlayer = true;
		rigidbody.constraints = 0;
		rigidbody.velocity = new Vector3(0, 3, 10);
		
		if(Define.audioEnable)
			AudioSource.PlayClipAtPoint(Define.player.sound_hitWall, Vector3.zero);
	
		iPhoneUtils.Vibrate();
		Define.mainCamera.Hit(1.2f, Vector3.zero);			
		Define.screenEffect.SetFade(3, Color.red);
		
		if(Define.noDead == false)
			Define.LifeNum --;
		// Keeps the life count within 0 to MaxLifeNum after the loss.
		Define.LifeNum = Mathf.Clamp(Define.LifeNum, 0, Define.MaxLifeNum);

		Destroy(gameObject, 1);
		
		yield return 0;
	}
}
