/*
 * Drives one collectable fruit. It scales in, drifts with the wind, and on Hit it scores points,
 * notifies its parent and is destroyed after a type-specific delay. In challenge mode an oak keg
 * grows, tilts and falls relative to Define.challengeDistace, and its collider is on only at full
 * size. Collisions with an Animal let non-apple fruit knock the animal, and every type except kegs
 * then counts as collected.
 */
using UnityEngine;

public class Fruit : MonoBehaviour
{
	private Transform m_Transform;
	private float scaleTimer = 0;
	
	public FruitType type;
	public int point = 1;
	private float destoryTime = 1.5f;
	public float windEffect = 1.0f;
	
	// 相手がおちてきました。
	private bool bHit = false;
	// 色んな動物にあてられたか？
	private bool byAnimal = false;
	public bool byTreeLog = false;
	
	// ガジュ丸専用変数
	private float accelerationY = 0;
	private Quaternion localRot = Quaternion.identity;

	// 管理のマーか
	[System.NonSerialized]
	public int makerIndex = -1;
	
	void Awake () {
		m_Transform = transform;
	}

	// Use this for initialization
	void Start () {
		if(type == FruitType.Apple) {
			destoryTime = 2.0f;
		} else if(type == FruitType.Palm) {
			destoryTime = 5.0f;
		} else if(type == FruitType.Coconut) {
			destoryTime = 2.0f;
		} else if(type == FruitType.OakKeg) {
			destoryTime = 4.0f;
			
			if(Define.gameType == GameType.Challenge) {
				localRot = Quaternion.Euler(270, 0, 0);
				m_Transform.localScale = Vector3.one * 0.01f;
				collider.enabled = false;
			}
		}
		
		// Starting at zero size lets Update grow the fruit to full size; at speed 3 this takes
		// about a third of a second.
		transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(scaleTimer >= 0) {
			scaleTimer += Define.deltaTime * 3;
			transform.localScale = Vector3.one * scaleTimer;
			if(scaleTimer > 1) {
				transform.localScale = Vector3.one;
				// -1 stops the grow-in branch for good.
				scaleTimer = -1;
			}
		}
		
		if(bHit == false)
		{
			if(type == FruitType.OakKeg)
			{
				if(Define.gameType == GameType.Challenge)
				{
					// Example: with challengeDistace 100 and the keg at x 105, progress is 7, so
					// the keg grows; below 3 it is held at 0.01, and below 1 it turns from the
					// appear rotation.
					float progress = Define.challengeDistace + 12.0f - m_Transform.position.x; // プレイヤーの位置
					// True once x is left of challengeDistace minus 10; such kegs fall and are
					// destroyed below y -7.
					bool bRight = m_Transform.position.x - (Define.challengeDistace - 10) < 0;
					
					float scale = m_Transform.localScale.x;
					if(progress > 3.0f) { // プレイヤーから離れていたら
						// スケールを上げるぜ
						scale += Define.deltaTime * 3;
						m_Transform.localScale = Vector3.one * Mathf.Clamp(scale, 0.03f, 1.0f);
					} else {
						m_Transform.localScale = Vector3.one * 0.01f;
					}
					
					// 最初の姿勢を示す。
					if(progress < 1.0f) {
						m_Transform.rotation = Quaternion.Slerp(Define.ObjChallengeAppearRot, localRot, progress);
					} else if(bRight) {
						accelerationY -= 9.81f * Define.deltaTime;
						m_Transform.position += new Vector3(0, accelerationY * Define.deltaTime, 0);
						
						m_Transform.rotation = Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, Mathf.Clamp01(-accelerationY * 0.1f));
						if(m_Transform.position.y < -7) {
							Destroy(gameObject);
							return;
						}
					} else {
						m_Transform.rotation = localRot;
					}

					// The clamp caps scale at exactly 1.0, so this equality can be met; the
					// collider is on only while the keg is at full size.
					if(m_Transform.localScale.x == 1.0f) {
						if(collider.enabled == false) {
							collider.enabled = true;
						}
					} else {
						if(collider.enabled) {
							collider.enabled = false;
						}
					}
				}
			}
		}
	}

	void FixedUpdate() {
		rigidbody.AddForce(Vector3.left * Define.wind * windEffect * 3);
	}

	public void Hit() {
		// The guard makes repeated calls, such as one per contact point, score only once.
		if(bHit) {
			return;
		}
		bHit = true;
		gameObject.layer = LayerMask.NameToLayer("AnimalDead");
		// Clearing the constraints frees the body, so the forces below can spin and throw it.
		rigidbody.constraints = 0;

		if(byAnimal == false) {
			if(type == FruitType.Apple) {
				rigidbody.AddTorque(Vector3.right * 10);
				rigidbody.velocity = Vector3.up * 5.0f;
			} else if(type == FruitType.OakKeg) {
				if(byTreeLog) {
					rigidbody.AddTorque(Vector3.left * 3000);
					rigidbody.AddForce(Vector3.forward * -400 + Vector3.up * -200);
				} else {
					Vector3 dir = Define.arrowDirection;
					dir.x = -dir.x;
					dir.y = 1.0f;
					dir.z = 0;
					dir.Normalize();
					dir = Define.groundRotation * -dir;
					
					rigidbody.AddTorque(Vector3.Cross(dir, Vector3.up)* -3000);
					rigidbody.AddForce(dir * 200.0f + Vector3.up * 100);
				}

				if(Define.audioEnable) {
					AudioSource.PlayClipAtPoint(Define.player.sound_collision, Vector3.zero);
				}
			}else {
				rigidbody.AddTorque(Vector3.right * 10);
				rigidbody.velocity = Vector3.up * 1.0f;
			}
		} else {
			if(Define.audioEnable) {
				AudioSource.PlayClipAtPoint(Define.player.sound_collision, Vector3.zero);
			}
		}

		// The message must go out before the parent is cleared below; apples skip it.
		if(transform.parent != null && type != FruitType.Apple) {
			transform.parent.SendMessage("FruitDestory", makerIndex);
		}

		Define.calculatePointFruit(point);
		V3Manager.instanse.AddGetCoin(point, m_Transform.position);
		
		if(type == FruitType.Apple) {
			Define.stageManager.appleCount--;
		}

		Define.stageManager.arrowTimer = 4f;
		transform.parent = null;

		// Keeps the fruit visible for destoryTime seconds after the hit.
		DestroyObject(gameObject, destoryTime);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		// Apples ignore collisions here.
		if(type == FruitType.Apple) {
		} else {
			foreach (ContactPoint contact in collision.contacts) {
				Animal animal = contact.otherCollider.GetComponent<Animal>();
				if(animal) {
					if(rigidbody.IsSleeping() == false) {
						if(animal.bHit == false) { 
							animal.HitbyAnimal(collision.contacts[0].point);
							if(type == FruitType.Coconut) {
								// Coconuts bounce away along the contact normal.
								rigidbody.velocity = contact.normal * 10;
							}
						}
					}
					Define.stageManager.arrowTimer = 4f;
					// 相手が取得した
					if(type != FruitType.OakKeg) {
						byAnimal = true;
						Hit();
					}
				}
			}
		}
	}
}
