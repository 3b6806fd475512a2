/*
 * Handles the Challenge-mode entrance and exit of a static object with no wind or collider. It
 * starts tiny, grows to full size, and rotates from Define.ObjChallengeAppearRot into its resting
 * pose as challengeDistace nears. Once that distance passes x+10, it falls under gravity, tilts
 * toward the disappear rotation, and destroys itself below y -7.
 */
using UnityEngine;

public class ObjectAction : MonoBehaviour {
	private Transform m_Transform;
	private float accelerationY = 0.0f;
	/// <summary>
	/// The rotation is static, so every instance shares the same resting pose.
	/// </summary>
	private static Quaternion localRot = Quaternion.Euler(270,0,0);
	
	void Awake() {
		m_Transform = transform;
	}
	// Use this for initialization
	void Start () {
		if( Define.gameType == GameType.Challenge ) {
			m_Transform.localScale = Vector3.one * 0.01f;
		}
	}
	void Update () {
		// In other modes the transform is never touched, leaving the scene's own placement.
		if( Define.gameType != GameType.Challenge ) return;
		float sv = (Define.challengeDistace+12.0f) - m_Transform.position.x;
		float cx = m_Transform.position.x -(Define.challengeDistace - 10.0f);
		bool crash = false;
		if( cx < 0.0f ) crash = true;
		
		if( sv > 3 ) {
			float csv = m_Transform.localScale.x;
			csv += Define.deltaTime*3;
			// Growth is 3 per second capped at 1, so from 0.01 it takes about 0.33 s.
			csv = Mathf.Clamp01(csv);
			m_Transform.localScale = Vector3.one * csv;
		}else{
			m_Transform.localScale = Vector3.one * 0.01f;
		}
		if( sv < 1 ) {
			m_Transform.rotation = Quaternion.Slerp(Define.ObjChallengeAppearRot, localRot, sv);
		}else if(crash) {
			accelerationY -= 9.81f * Define.deltaTime;
			m_Transform.position += new Vector3(0, accelerationY * Define.deltaTime, 0);
			m_Transform.rotation = Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, Mathf.Clamp01(-accelerationY * 0.1f));
			// Destroying the object ends its updates, and the return skips the rest of this frame.
			if( m_Transform.position.y < -7 ) {
				Destroy(gameObject);
				return;
			}
		}else{
			m_Transform.rotation = localRot;
		}
	}
}
