/*
 * Main camera that registers itself in Define.mainCamera during Awake. Each frame, m_Position
 * follows m_TargetPos through a spring that pauses while gameStop is set. The three noise waves
 * add a shake offset on top, and Boom, Thunderbolt and Hit only reconfigure those waves with
 * different strengths.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	[System.NonSerialized]
	public Transform m_Transform;
	
	[System.NonSerialized]
	public Vector3 startPosition = Vector3.zero;
	
	[System.NonSerialized]
	public Vector3 m_Position = Vector3.zero;

	CSpring m_PosSpring = new CSpring();

	[System.NonSerialized]
	public Vector3 m_TargetPos = Vector3.zero;
	
	float damageTimer = 0;
	CNoiseWave m_Wave_x = new CNoiseWave();
	CNoiseWave m_Wave_y = new CNoiseWave();
	CNoiseWave m_Wave_z = new CNoiseWave();

	void Awake () {
		Define.mainCamera = this;
		m_Transform = transform;
	}

	void Start () {
		camera.far = 70;
		camera.near = 0.1f;

		// Hides the EZGUI and Gui layers from this camera.
		camera.cullingMask = ~((1 << LayerMask.NameToLayer("EZGUI")) | (1 << LayerMask.NameToLayer("Gui")));
		camera.backgroundColor = new Color(24/255.0f, 169/255.0f, 240/255.0f);

		m_Position = m_Transform.position;
		m_TargetPos = m_Transform.position;
		
		// BossBullet homes in on this start position, not on the current one.
		startPosition = m_Transform.position;
		
		m_PosSpring.SetParameter(5.2f, 0.01f, 0.001f);
	}
	
	void Update () {

		//超高速移動中は広角にしてスピード感をだす
		camera.fov = 44 + 3 * Define.arrowPowerRatio;
		// Field of view widens with arrow power: a ratio of 0.5 gives 45.5, while at 1 or more it
		// is capped at 46 rather than 47.
		if(Define.arrowPowerRatio >= 1)
			camera.fov = 46;
		
		//被弾してからのタイマー
		damageTimer -= Define.deltaTime;

		if(Define.gameStop == false)
			m_Position = m_PosSpring.Calculate(m_Position, m_TargetPos, Define.deltaTime);

		m_Transform.position = m_Position + new Vector3(m_Wave_x.GetValue(), m_Wave_y.GetValue(), m_Wave_z.GetValue());
	}

	/// <summary>
	/// Sets position, target and transform together so the spring starts at rest at the new point.
	/// </summary>
	public void PositionReset(Vector3 in_Pos, bool in_first){
		m_Position		= in_Pos;
		m_TargetPos		= in_Pos;
		m_Transform.position = in_Pos;
	}
	
	public void Boom(){
		m_Wave_x.Setup(0.6f, 1, 2, Random.value * 100);
		m_Wave_y.Setup(0.6f, 1, 2, Random.value * 100);
		m_Wave_z.Setup(0.6f, 0.7f, 2, Random.value * 100);
	}
	public void Thunderbolt(){
		float t = 0.6f;
		m_Wave_x.Setup(2, 1 * t, 6, Random.value * 100);
		m_Wave_y.Setup(2, 1 * t, 6, Random.value * 100);
		m_Wave_z.Setup(2, 0.7f * t, 6, Random.value * 100);
	}
	public void Hit(float in_Power, Vector3 in_Pos){
		m_Wave_x.Setup(0.6f, 1 * in_Power, 2, Random.value * 100);
		m_Wave_y.Setup(0.6f, 1 * in_Power, 2, Random.value * 100);
		m_Wave_z.Setup(0.6f, 0.7f * in_Power, 2, Random.value * 100);
	}
}
