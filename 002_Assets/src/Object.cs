/*
 * Sways a scenery object about its z axis using a wind angle. The angle is a product of cosines
 * driven by a timer seeded from the object's x, so neighbours sway out of step. Hit adds a
 * decaying noise wobble on top. In Challenge mode the object also grows in, rotates from
 * Define.ObjChallengeAppearRot, and later falls and is destroyed, with its collider enabled only
 * at full scale. Nearby non-kinematic tree logs override the rotation to bend it over about x.
 */
using UnityEngine;

public class Object : MonoBehaviour {
	private Transform m_Transform;
	private Quaternion localRot;
	public float windEffect = 1.0f;
	private float wind = 0.0f;
	private float timer = 0.0f;
	private CNoiseWave m_Wave_x = new CNoiseWave();
	private float accelerationY = 0.0f;

	// Use this for initialization
	void Awake () {
		m_Transform = transform;
	}

	void Start() {
		localRot = m_Transform.rotation;
		if( Define.gameType == GameType.Challenge ) {
			localRot = Quaternion.Euler(270,0,0);
			m_Transform.localScale = Vector3.one*0.01f;
			collider.enabled = false;
		}
		// Seeding the phase with the x position gives objects at different places different sway
		// phases.
		timer = m_Transform.position.x;
	}
	
	public void Hit() {
		m_Wave_x.Setup(1.0f,0.1f,5,Random.value*100);
	}

	void Update () {
		if( windEffect != 0.0f ) {
			timer += Define.deltaTime * 0.1f;
			// The base rate is 0.1 per second, and stronger global wind in either direction speeds
			// the sway.
			timer += Mathf.Abs(Define.wind*0.04f) * Define.deltaTime;

			wind = Mathf.Cos(timer * Mathf.PI) * Mathf.Cos(timer * 3.0f * Mathf.PI) 
				* Mathf.Cos(timer * 5.0f * Mathf.PI) * Mathf.Cos(timer * 7.0f * Mathf.PI) 
					+ Mathf.Cos(timer*25.0f*Mathf.PI)*0.02f;
			wind = wind * 15.0f * windEffect + m_Wave_x.GetValue()*15;
		}else{
			// With windEffect at 0 the object ignores the cosine sway but still wobbles after Hit.
			wind = m_Wave_x.GetValue()*15;
		}
		wind += Define.wind*3 * windEffect;
		if( Define.gameType == GameType.Challenge ) {
			float sv = (Define.challengeDistace+12.0f) - m_Transform.position.x;
			
			float cx = m_Transform.position.x -(Define.challengeDistace - 10.0f);
			bool crash = false;
			if( cx < 0.0f ) crash = true;
			
			float csv = m_Transform.localScale.x;
			// Scale grows at 3 per second, clamped to 0.03–1, so reaching full size from 0.03
			// takes about 0.32 s.
			if( sv > 3 ) {
				csv += Define.deltaTime*3;
				m_Transform.localScale = Vector3.one * Mathf.Clamp(csv,0.03f,1.0f);
			}else{
				m_Transform.localScale = Vector3.one * 0.1f;
			}
			if( sv < 1 ) {
				// Quaternion.Slerp clamps sv to [0,1], so anything past challengeDistace+12 keeps
				// the full appear rotation.
				m_Transform.rotation = Quaternion.Euler(0,0,wind) *Quaternion.Slerp(Define.ObjChallengeAppearRot, localRot, sv);
			}else if(crash) {
				accelerationY -= 9.81f * Define.deltaTime;
				m_Transform.position += new Vector3(0, accelerationY * Define.deltaTime, 0);
				m_Transform.rotation = Quaternion.Euler(0,0,wind) *
						Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, Mathf.Clamp01(-accelerationY * 0.1f));
				if( m_Transform.position.y < -7 ) {
					Destroy(gameObject);
					return;
				}
			}else{
				m_Transform.rotation = Quaternion.Euler(0,0,wind) *localRot;
			}
			// Clamp returns exactly 1.0f at the top, so the exact comparison holds once growth
			// completes.
			if( m_Transform.localScale.x == 1.0f ) {
				if(!collider.enabled) {
					collider.enabled = true;
				}
			}else{
				if(collider.enabled) {
					collider.enabled = false;
				}
			}
		}else{
			m_Transform.rotation = Quaternion.Euler(0,0,wind) *localRot;
		}
		if( Define.treeLogs.Count > 0 ) {
			for( int i = 0; i < Define.treeLogs.Count; i++ ) {
				if( Define.treeLogs[i].rigidbody.isKinematic ) continue;
				float x = Define.treeLogs[i].m_Transform.position.x - m_Transform.position.x;
				// Only logs from 11 units before to 1 unit past the object in x affect it. A later
				// log in the list overwrites the rotation set by an earlier one.
				if( x < 1 && x >=-11  ) {
					float z = Define.treeLogs[i].m_Transform.position.z - m_Transform.position.z;
					if( z > 0 ) {
						z = Mathf.Abs(z);
						if( z < 2 ) {
							z = 2-z;
							// Example: a log 1 unit ahead in z gives z = 1, a lerp factor of 0.5,
							// and a tilt of -60 degrees.
							m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(0,-120,z*0.5f),0,wind) *localRot;
						}
					}else{
						z = Mathf.Abs(z);
						if( z > 3 ) {
							z-=3;
							// Example: a log 5.5 units behind gives (5.5-3)*0.2 = 0.5 and a tilt
							// of -60. At 8 units or more the tilt is 0, and within 3 units it is
							// the full -120.
							m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120,0,z*0.2f),0,wind) *localRot;
						}else{
							m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120,0,0.0f),0,wind) *localRot;
						}
					}
				}
			}
		}
	}
}
