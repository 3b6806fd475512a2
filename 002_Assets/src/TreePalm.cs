/*
 * Sways a palm each frame by rotating its rest orientation about z. The angle combines a
 * layered-cosine wind, a wobble triggered by Hit and a lean from global wind. Any non-kinematic
 * tree log close by in x replaces that with a bend about x that still keeps the wind angle.
 */
using UnityEngine;
/// <summary>
/// 야자나무 스크립트
/// </summary>
public class TreePalm : MonoBehaviour
{
    public float windEffect = 1;
    Transform m_Transform;
    Quaternion localRot;
    float wind;
    float timer;
    CNoiseWave m_Wave_x = new CNoiseWave();

    void Awake()
    {
        m_Transform = transform;
    }

    void Start()
    {
        localRot = m_Transform.rotation;
        // Seeding the phase with x makes palms at different spots sway out of step.
        timer = m_Transform.position.x;
    }

    public void Hit()
    {
        m_Wave_x.Setup(1, 0.1f, 5, Random.value * 100);
    }

    void Update()
    {
        if (windEffect != 0)
        {
            timer += Define.deltaTime * 0.1f + (Mathf.Abs(Define.wind * 0.04f) * Define.deltaTime);
            wind = Mathf.Cos(timer * Mathf.PI) * Mathf.Cos(timer * 3 * Mathf.PI)
                  * Mathf.Cos(timer * 5 * Mathf.PI) * Mathf.Cos(timer * 7 * Mathf.PI)
                    + Mathf.Cos(timer * 25 * Mathf.PI) * 0.02f;

            // With the default windEffect of 1, the cosine sway peaks near 15 degrees.
            wind = wind * 15 * windEffect + m_Wave_x.GetValue() * 15;
        }
        else
        {
            wind = m_Wave_x.GetValue() * 15;
        }

        // Global wind adds a 3 degree lean per unit, so a wind of 2 tilts the palm by 6 degrees.
        wind += Define.wind * 3 * windEffect;

        // The wind rotation sits on top of localRot, so the rest pose captured in Start is kept.
        m_Transform.rotation = Quaternion.Euler(0, 0, wind) * localRot;

        if (Define.treeLogs.Count > 0)
        {
            for (int i = 0; i < Define.treeLogs.Count; i++)
            {
                // Kinematic logs are skipped, so only logs in motion bend the palm.
                if (Define.treeLogs[i].rigidbody.isKinematic)
                    continue;

                float dist = Define.treeLogs[i].m_Transform.position.x - m_Transform.position.x;
                if (dist < 1 && dist >= -11)
                {
                    float length = Define.treeLogs[i].m_Transform.position.z - m_Transform.position.z;
                    if (length > 0)
                    {
                        length = Mathf.Abs(length);
                        if (length < 2)
                        {
                            // Nearer logs bend more; a z gap of 1.5 becomes 0.5 and gives -30
                            // degrees.
                            length = 2 - length;

                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(0, -120, length * 0.5f), 0, wind) * localRot;
                        }

                    }
                    else
                    {
                        length = Mathf.Abs(length);

                        if (length > 3)
                        {
                            length -= 3;
                            // A gap of 5.5 becomes 2.5 and gives Lerp(-120,0,0.5), which is -60
                            // degrees; the bend reaches 0 at a gap of 8.
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120, 0, length * 0.2f), 0, wind) * localRot;
                        }
                        else
                        {
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120, 0, 0), 0, wind) * localRot;
                        }
                    }
                }
            }
        }
    }
}
