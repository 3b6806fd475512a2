/*
 * Plain data for one broken-glass mark: position, timer, Sprite2 and rotation.
 */
using UnityEngine;

public class GlassBroken {
	public Vector3 m_Pos = Vector3.zero;

	public float m_Timer = 0;

	public Sprite2 m_Sprite = new Sprite2();
	public float m_Rot = 0;
}
