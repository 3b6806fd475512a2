/*
 * Controls a rubber tree that launches any body with a rigidbody hitting it along the tree's
 * negative up axis, with a short scale swell as feedback. In Collection mode it fires only once,
 * at powerWhenCollection; in other modes every hit sets speed 20. Its sway comes only from the hit
 * noise wave. In Challenge mode it grows in, tilts up, then drops and tips away, and its collider
 * is on only at full scale. Nearby moving logs bend it about x without any sway.
 */
using UnityEngine;
/// <summary>
/// 고무나무 오브젝트 제어 컴포넌트
/// </summary>
public class TreeRubber : MonoBehaviour
{
    Transform m_Transform;
    Quaternion localRot;
    public AudioClip soundHit;
    public float powerWhenCollection;

    /// <summary>
    /// 흔들림 정도
    /// </summary>
    CNoiseWave m_Wave_x = new CNoiseWave();
    float headScale = 1;
    /// <summary>
    /// 오브젝트가 맵에서 빠질때, 튕겨서 내려가는것을 구현하기 위한 변수
    /// </summary>
    float accelerationY;
    bool bFire;

    void Awake()
    {
        m_Transform = transform;
    }

    void Start()
    {
        localRot = m_Transform.rotation;
        if (Define.gameType == GameType.Challenge)
        {
            // The Challenge start pose lies at 270 degrees about x, nearly invisible and without
            // collision.
            localRot = Quaternion.Euler(270, 0, 0);
            m_Transform.localScale = Vector3.one * 0.01f;
            collider.enabled = false;
        }

    }

    public void Hit()
    {
        m_Wave_x.Setup(1, 0.1f, 5, Random.value * 100);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (bFire)
            return;
        if (collision.rigidbody)
        {
            // The sound plays only at the rest scale, so hits during a swell are silent.
            if (headScale == 1 && Define.audioEnable)
                AudioSource.PlayClipAtPoint(soundHit, Vector3.zero);

            // Update shrinks the swell by 1 per second, so it returns to 1 after 0.2 seconds.
            headScale = 1.2f;
            if (Define.gameType == GameType.Collection)
            {
                // bFire makes later collisions return early, so in Collection mode only the first
                // body is launched.
                bFire = true;
                collision.rigidbody.velocity = -m_Transform.up * powerWhenCollection;
            }
            else
            {
                // Assigning velocity replaces the body's incoming speed instead of adding to it.
                collision.rigidbody.velocity = -m_Transform.up * 20;
            }
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        // This editor gizmo shows 15 units of the launch direction.
        Gizmos.DrawLine(transform.position, transform.position + -transform.up * 15);
    }

    void Update()
    {
        headScale -= Define.deltaTime * 1;
        // Max stops the swell from going below the rest scale of 1.
        headScale = Mathf.Max(headScale, 1);
        // Only x and y swell, and Challenge mode is left out because it sets the scale itself
        // below.
        if (Define.gameType != GameType.Challenge)
            m_Transform.localScale = new Vector3(headScale, headScale, 1);

        if (Define.gameType == GameType.Challenge)
        {
            // For example, a challenge distance of 100 and a tree at x 110 give dist 2, which
            // keeps the tree at 0.01; a dist above 3 lets it grow.
            float dist = Define.challengeDistace + 12 - m_Transform.position.x;

            bool bDisappear = (m_Transform.position.x - (Define.challengeDistace - 10)) < 0;

            float scale = m_Transform.localScale.x;
            if (dist > 3)
            {
                scale += Define.deltaTime * 3;
                // During growth the scale is kept between 0.03 and 1.
                m_Transform.localScale = Vector3.one * Mathf.Clamp(scale, 0.03f, 1);
            }
            else
            {
                m_Transform.localScale = Vector3.one * 0.01f;
            }


            // The sway here is the hit wave alone, at 15 degrees per unit.
            if (dist < 1)
                m_Transform.rotation = Quaternion.Euler(0, 0, m_Wave_x.GetValue() * 15) * Quaternion.Slerp(Define.ObjChallengeAppearRot, localRot, dist);
            else if (bDisappear)
            {
                // The fall gains 9.81 per second; the tip is complete at a fall speed of 10, and
                // the tree is destroyed below y -7.
                accelerationY -= 9.81f * Define.deltaTime;
                m_Transform.position += new Vector3(0, accelerationY * Define.deltaTime, 0);
                m_Transform.rotation = Quaternion.Euler(0, 0, m_Wave_x.GetValue() * 15) * Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, Mathf.Clamp01(-accelerationY * 0.1f));

                if (m_Transform.position.y < -7)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else
                m_Transform.rotation = Quaternion.Euler(0, 0, m_Wave_x.GetValue() * 15) * localRot;

            // The collider is also switched off whenever scale is below full, including the 0.01
            // phase, so a partly grown tree never launches anything.
            if (m_Transform.localScale.x == 1)
            {
                if (!collider.enabled)
                {
                    collider.enabled = true;
                }
            }
            else
            {
                if (collider.enabled)
                {
                    collider.enabled = false;
                }
            }

        }
        else
            m_Transform.rotation = Quaternion.Euler(0, 0, m_Wave_x.GetValue() * 15) * localRot;



        // The log bend uses no wind or wave term, so a bent tree does not sway.
        if (Define.treeLogs.Count > 0)
        {
            for (int i = 0; i < Define.treeLogs.Count; i++)
            {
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
                            length = 2 - length;

                            // A z gap of 1 gives Lerp(0,-120,0.5), which is -60 degrees.
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(0, -120, length * 0.5f), 0, 0) * localRot;
                        }

                    }
                    else
                    {
                        length = Mathf.Abs(length);

                        if (length > 3)
                        {
                            length -= 3;
                            // Behind the tree the bend holds at -120 within 3 units and relaxes to
                            // 0 at 8.
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120, 0, length * 0.2f), 0, 0) * localRot;
                        }
                        else
                        {
                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120, 0, 0), 0, 0) * localRot;
                        }
                    }
                }
            }
        }
    }
}
