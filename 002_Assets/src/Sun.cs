/*
 * Spins this object about the world Z axis at 10 degrees per second of Time.time, on top of a
 * fixed 90-degree X tilt. In Challenge mode it also rotates its starting position about the world
 * origin by Define.worldRotationZ and shifts it right by Define.challengeDistace every frame.
 */
using UnityEngine;

public class Sun : MonoBehaviour
{
    private Transform m_Transform;
    private Vector3 beginPos;
    private Quaternion localRot = Quaternion.Euler(90, 0, 0);

    private void Awake()
    {
        m_Transform = transform;
        m_Transform.localScale = Vector3.one;
        beginPos = m_Transform.position;
    }

    private void Update()
    {
        if (Define.gameType == GameType.Challenge)
        {
            m_Transform.rotation = Quaternion.Euler(0, 0, Time.time * 10) * localRot;
            m_Transform.position = Quaternion.Euler(0, 0, Define.worldRotationZ) * beginPos + Vector3.right * Define.challengeDistace;
        }
        else
        {
            m_Transform.rotation = Quaternion.Euler(0, 0, Time.time * 10) * localRot;
        }
    }
}
