/*
 * Slides the object sideways from its starting point and back again, forever, in two coroutines
 * that each start the other when they finish. State_Out eases out along the transform's right axis
 * at a random speed and to a random distance. State_In waits, returns quickly to the start, then
 * waits again before the next outing.
 */
using UnityEngine;
using System.Collections;

public class MenuRabbit : MonoBehaviour {
	[System.NonSerialized] public Transform m_Transform;
	private Vector3 position;
	/// <summary>
	/// State_Out rolls a new value each cycle, and State_In reuses it so the way back covers the
	/// same path.
	/// </summary>
	private float outLen = 1.0f;
	void Awake() {
		m_Transform = transform;
		// The home point is cached once, and every offset is added to it, so repeated cycles
		// cannot drift.
		position = m_Transform.position;
	}
	
	// Use this for initialization
	void Start () {
		StartCoroutine( State_Out() );
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private IEnumerator State_Out() {
		float speed = Random.Range(1.0f, 3.0f);
		float pos = 0.0f;
		outLen = Random.Range(1.0f, 4.0f);
		while( true ) {
			pos += Define.deltaTime * speed;
			// The phase is clamped and placed one last time, so the move ends exactly at the cap
			// instead of overshooting by a frame.
			if( pos > Define.PI90 ) {
				pos = Define.PI90;
				m_Transform.position = position + m_Transform.right * Mathf.Sin(pos) * outLen;
				break;
			}
			m_Transform.position = position + m_Transform.right * Mathf.Sin(pos) * outLen;
			yield return 0;
		}
		StartCoroutine( State_In() );
	}
	
	private IEnumerator State_In() {
		yield return new WaitForSeconds(Random.Range(0.5f, 1.5f) );
		float speed = 7.0f;
		float pos = Define.PI90;
		while( true ) {
			pos -= Define.deltaTime * speed;
			if( pos <= 0.0f ) {
				pos = 0.0f;
				// At phase 0 the sine is 0, so the object sits exactly on its cached start
				// position.
				m_Transform.position = position + m_Transform.right * Mathf.Sin(pos) * outLen;
				break;
			}
			m_Transform.position = position + m_Transform.right * Mathf.Sin(pos) * outLen;
			yield return 0;
		}
		yield return new WaitForSeconds(Random.Range(2.0f, 6.0f) );
		StartCoroutine( State_Out() );
	}
}
