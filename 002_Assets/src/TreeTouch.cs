/*
 * Animates a touch tree whose head, its first child, closes when Hit is called and stays shut for
 * waitTimer seconds before reopening. The tree starts closed with that wait already spent, so once
 * makeDelay has passed the head simply grows open. The whole object sways with layered-cosine wind
 * and a hit wobble. In Challenge mode it grows in, tilts up on arrival, rotates away once passed
 * and is then destroyed. Nearby moving logs bend it.
 */
using UnityEngine;
/// <summary>
/// 인도의 Touch 나무 스크립트
/// </summary>
public class TreeTouch : MonoBehaviour {

    public float windEffect = 0.5f;
    Transform m_Transform;
    Transform m_TransformHead;
    Quaternion localRot;
    float wind;
    bool bHit;
    public float waitTimer = 8;
    float hitTimer;
    float timer;
    CNoiseWave m_Wave_x = new CNoiseWave();
    
        float headScale = 1;
    public float makeDelay = 1;

    void Awake()
    {
        m_Transform = transform;
    }

    void Start()
    {
        localRot = m_Transform.rotation;
        if (Define.gameType == GameType.Challenge)
        {
            // The Challenge start pose lies at 270 degrees about x and is scaled to 0.01.
            localRot = Quaternion.Euler(270, 0, 0);
            m_Transform.localScale = Vector3.one * 0.01f;
        }
        m_TransformHead = m_Transform.GetChild(0);
        m_TransformHead.localScale = new Vector3(0.01f, 1, 0.01f);
        timer = m_Transform.position.x;

        // Because hitTimer already equals waitTimer, the closed state ends on the first update
        // after makeDelay, and the head opens from 0.
        bHit = true;
        hitTimer = waitTimer;
        headScale = 0;
    }

    public void Hit()
    {
        m_Wave_x.Setup(1, 0.1f, 5, Random.value * 100);
        bHit = true;
        // Resetting hitTimer restarts the full closed period, even if the head was already shut.
        hitTimer = 0;
    }

    void Update()
    {
        // Nothing moves until the stage timer reaches makeDelay, which defaults to 1 second.
        if (makeDelay > Define.stageTimer)
            return;
        if (windEffect != 0)
        {
            // The wind phase is seeded from x in Start, so touch trees sway out of step with each
            // other.
            timer += Define.deltaTime * 0.1f + (Mathf.Abs(Define.wind * 0.04f) * Define.deltaTime);
            wind = Mathf.Cos(timer * Mathf.PI) * Mathf.Cos(timer * 3 * Mathf.PI)
                  * Mathf.Cos(timer * 5 * Mathf.PI) * Mathf.Cos(timer * 7 * Mathf.PI)
                    + Mathf.Cos(timer * 25 * Mathf.PI) * 0.02f;

            wind = wind * 15 * windEffect + m_Wave_x.GetValue() * 15;
        }
        else
        {
            wind = m_Wave_x.GetValue() * 15;
        }

        wind += Define.wind * 3 * windEffect;

        // In the closed phase the head shrinks at 4 per second, so it is fully shut within 0.25
        // seconds. It holds until hitTimer passes waitTimer, 8 seconds by default.
        if (bHit)
        {
            hitTimer += Define.deltaTime;
            headScale -= Define.deltaTime * 4;
            headScale = Mathf.Clamp01(headScale);

            if (hitTimer > waitTimer)
            {
                bHit = false;
            }
        }
        else
        {
            // The head reopens at half the closing speed, taking 0.5 seconds from shut to full.
            headScale += Define.deltaTime * 2;
            headScale = Mathf.Clamp01(headScale);
        }

        m_TransformHead.localScale = new Vector3(headScale, 1, headScale);

        if (Define.gameType == GameType.Challenge)
        {
            float dist = Define.challengeDistace + 12 - m_Transform.position.x;
            // distDest goes negative once the tree is more than 9 units behind the challenge
            // distance.
            float distDest = m_Transform.position.x - (Define.challengeDistace - 9);
            // The tree grows at 3 per second only while dist is above 3; otherwise it is held at
            // 0.01.
            if (dist > 3)
            {
                float scale = m_Transform.localScale.x;
                scale += Define.deltaTime * 3;
                scale = Mathf.Clamp01(scale);
                m_Transform.localScale = Vector3.one * scale;
            }
            else
            {
                m_Transform.localScale = Vector3.one * 0.01f;
            }

            if (dist < 1)
                m_Transform.rotation = Quaternion.Euler(0, 0, wind) * Quaternion.Slerp(Define.ObjChallengeAppearRot, localRot, dist);
            else
                if (distDest < 0)
                {
                    // Leaving is driven by distance rather than gravity: the rotation blends
                    // toward the disappear pose as distDest goes from 0 to -1, and the tree is
                    // destroyed at -1. For example, a distDest of -0.5 gives a half blend.
                    m_Transform.rotation = Quaternion.Euler(0, 0, wind) * Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, -distDest);

                    if (distDest <= -1)
                    {
                        Destroy(gameObject);
                        return;
                    }
                }
                else
                    m_Transform.rotation = Quaternion.Euler(0, 0, wind) * localRot;
        }
        else
            m_Transform.rotation = Quaternion.Euler(0, 0, wind) * localRot;




        if (Define.treeLogs.Count > 0)
        {
            // Each moving log between 11 units behind and 1 ahead in x bends the tree about x and
            // keeps the wind angle; the last matching log in the list decides.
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
                            // A z gap of 1.5 becomes 0.5 and gives -30 degrees.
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
                            // A gap of 5.5 gives Lerp(-120,0,0.5), which is -60 degrees; within 3
                            // units the bend holds at -120.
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
