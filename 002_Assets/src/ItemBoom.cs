/*
 * Explosion item. After 0.1 seconds it bursts particles, plays its sound and calls the camera's
 * Boom. At 0.15 seconds it hits, once, each Animal within radius 3 on layerMask, and it destroys
 * itself after 0.8 seconds.
 */
using UnityEngine;
using System.Collections;

public class ItemBoom : MonoBehaviour
{
	[System.NonSerialized]
	public Transform m_Transform;
	public LayerMask layerMask;
	public AudioClip sound;
	
	void Awake () {
		m_Transform = transform;
	}
	

	void Start () {
		StartCoroutine(State_Boom());
	}
	
	IEnumerator State_Boom()
	{
		yield return new WaitForSeconds(0.1f);
		
		Define.hitParticleEffect.HitBoom(m_Transform.position);
		
		float timer = 0.0f;
		
		bool sendDamage = false;
		
		if(Define.audioEnable) {
			AudioSource.PlayClipAtPoint(sound, Vector3.zero);
		}
		
		Define.mainCamera.Boom();
		
		while(true) {
			timer += Define.deltaTime;
			
			// sendDamage makes the sphere test run on one frame only.
			if(timer > 0.15f && sendDamage == false) {
				sendDamage = true;
				Collider[] hits = Physics.OverlapSphere(m_Transform.position, 3, layerMask);
				foreach(Collider coll in hits) {
					Animal animal = coll.GetComponent<Animal>();
					if(animal) {
						animal.HitBoom(m_Transform.position);
					}
				}
			}

			if(timer > 0.8f) {
				Destroy(gameObject);
				break;
			}
			
			yield return 0;
		}
	}
}
