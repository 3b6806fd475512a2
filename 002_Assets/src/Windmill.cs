/*
 * Spins the first child, pushes the shared arrow along the windmill's up axis when it comes near,
 * and tilts the windmill about X as tree logs pass. Awake caches the transform that Start reads;
 * Update needs both and uses shared Define state.
 */
using UnityEngine;



public class Windmill : MonoBehaviour {
    Transform m_Transform;
    /// <summary>
    /// World rotation from Start; every tilt is applied on top of it.
    /// </summary>
    Quaternion localRot;

    public float Power = 1;
    public float Radius = 5;

    Transform m_ChildTransform;

    void Awake()
    {
        m_Transform = this.transform;

    }

    void Start()
    {
        localRot = m_Transform.rotation;
        m_ChildTransform = m_Transform.GetChild(0).transform;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position, transform.position - transform.forward * 2);
    }

    void Update()
    {
        Vector3 targetPos = m_ChildTransform.position;
        m_ChildTransform.Rotate(0, 200 * Define.deltaTime * Power, 0);

        // With the next two lines, projects the arrow onto the axis through the child, so v is the
        // arrow's distance from that axis.
        Vector3 dir = targetPos - Define.arrowPosition;
        float dot = Vector3.Dot(dir, -m_Transform.up);
        Vector3 source = m_Transform.up * dot + targetPos;

        float v = (Define.arrowPosition- source).magnitude;

        // Push falls linearly from 10*Power at the axis to zero at Radius; Radius 5 and v 2 add
        // 6*Power.
        if (v < Radius)
            Define.windMill += m_Transform.up * (Radius - v) / Radius * 10 * Power;

        if (Define.treeLogs.Count > 0)
        {
            for (int i = 0; i < Define.treeLogs.Count; i++)
            {
                if (Define.treeLogs[i].rigidbody.isKinematic == true)
                    continue;

                float x = Define.treeLogs[i].m_Transform.position.x - m_Transform.position.x;
                // Only logs 11 units behind to 1 ahead in x count; a later log overrides an
                // earlier one's tilt.
                if (x >= -11 && x < 1)
                {
                    float z = Define.treeLogs[i].m_Transform.position.z - m_Transform.position.z;
                    float speedX = 0;

                    if (z > 0)
                    {
                        z = Mathf.Abs(z);
                        // z 0.5 gives t 0.75, so -90 degrees.
                        if (z < 2)
                        {
                            z = 2 - z;
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(0, -120, z * 0.5f), 0, speedX) * localRot;

                        }
                    }
                    else
                    {
                        z = Mathf.Abs(z);
                        // Past 3 behind, the tilt eases to 0 over 5 units; |z| 5.5 gives -60.
                        if (z > 3)
                        {
                            z -= 3;
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120, 0, z * 0.2f), 0, speedX) * localRot;

                        }
                        else
                        {
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120, 0, 0), 0, speedX) * localRot;


                        }
                    }


                }
            }
        }

    }
}
