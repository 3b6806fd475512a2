/*
 * Runs one timed shield, with a counter in Define tracking active shields. Only while exactly one
 * is active does the coroutine change the stage wall's texture: it sets it after 0.1 s, keeps it
 * for seven seconds, flickers it for about one second, then restores it. It then decrements the
 * counter and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class ItemShield : MonoBehaviour {
	[System.NonSerialized]
	public Transform		m_Transform;
	
	public LayerMask		layerMask;
	
	public Texture			texture;
	public Texture			wallTexture;

	void Awake() {
		m_Transform		= transform;
	}
	void Start () {
		StartCoroutine( State_Shield() );
	}
	IEnumerator	State_Shield() {
		Define.shieldCount++;

		yield return new WaitForSeconds(0.1f);

		if( Define.shieldCount == 1 ) {
			Define.stageManager.wall.renderer.material.mainTexture = texture;
		}

		yield return new WaitForSeconds(7.0f);
		
		float timer = 1.0f;
		while(true) {
			if( Define.shieldCount == 1 ) {
				if( Mathf.Sin(timer*10.0f) < 0.0f ) {
					Define.stageManager.wall.renderer.material.mainTexture = wallTexture;
				} else {
					Define.stageManager.wall.renderer.material.mainTexture = texture;
				}
			}
			
		    if(timer < 0)	break;
			timer -= Define.deltaTime;
		    yield return 0;
		}

		if( Define.shieldCount == 1 ) {
			Define.stageManager.wall.renderer.material.mainTexture = wallTexture;
		}

		Define.shieldCount--;

		Destroy(gameObject);
	}
}
