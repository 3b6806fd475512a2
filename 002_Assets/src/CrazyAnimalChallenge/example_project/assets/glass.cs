using UnityEngine;

public class GlassBroken {
	public Vector3 m_Pos = Vector3.zero;

	public float m_Timer = 0;

	public Sprite m_Sprite = new Sprite();
	public float m_Rot = 0;
}
