/*
 * A tree that sways with wind, grows fruit at set local points, and in Challenge mode grows in as
 * the play distance approaches and falls away after passing. Each TreeConeFruit slot waits until
 * Define.stageTimer passes its appearStartTime, then counts its timer down and spawns a Fruit
 * child tagged with the slot index. FruitDestory frees a slot and restarts its countdown at
 * appearTerm. The sway combines a slow multi-cosine wave, the shake started by Hit, and
 * Define.wind. Nearby falling tree logs can then override the rotation to bend the tree over.
 */
using System;
using UnityEngine;

[Serializable]
public class TreeConeFruit
{
    public Vector3 appearPos = Vector3.zero;
    public float appearStartTime;
    public float appearTerm;
    [NonSerialized]
    public float timer;
    [NonSerialized]
    public bool maked;
}

public class TreeCone : MonoBehaviour
{
    private Transform m_Transform;

    private Quaternion localRot;

    private float wind;

    private float timer;

    public TreeConeFruit[] fruits;

    public Fruit fruitObj;

    private float accelerationY;

    private CNoiseWave m_Wave_x = new CNoiseWave();

    public float windEffect = 1.0f;

    private void Awake()
    {
        m_Transform = transform;
    }

    private void Start()
    {
        localRot = m_Transform.rotation;

        // Seeding the wind phase with the X position puts trees at different X positions at
        // different points in the sway.
        timer = m_Transform.position.x;

        // In Challenge mode the tree starts tiny, upright at 270° on X and without collision;
        // Update grows it in.
        if (Define.gameType == GameType.Challenge)
        {
            localRot = Quaternion.Euler(270, 0, 0);

            m_Transform.localScale = Vector3.one * 0.01f;
            collider.enabled = false;
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;

        for (int i = 0; i < fruits.Length; i++)
        {
            // Draws each fruit spawn point as a yellow sphere in the editor.
            Gizmos.DrawWireSphere(transform.TransformPoint(fruits[i].appearPos), 0.2f);
        }
    }

    public void Hit()
    {
        // Restarts the m_Wave_x noise; Update adds its value × 15 to the sway, so a hit makes the
        // tree shake.
        m_Wave_x.Setup(1.0f, 0.1f, 5, UnityEngine.Random.value * 100);
    }

    private void FruitDestory(int in_index)
    {
        // Negative indexes are ignored. Otherwise the slot is marked empty, and its countdown
        // restarts at appearTerm.
        if (in_index >= 0)
        {
            fruits[in_index].maked = false;
            fruits[in_index].timer = fruits[in_index].appearTerm;
        }
    }

    private void Update()
    {
        for (int i = 0; i < fruits.Length; i++)
        {
            if (fruits[i].maked == false && fruits[i].appearStartTime < Define.stageTimer)
            {
                fruits[i].timer -= Define.deltaTime;

                if (fruits[i].timer < 0)
                {
                    Fruit newFruit = Instantiate(fruitObj, m_Transform.TransformPoint(fruits[i].appearPos), m_Transform.rotation) as Fruit;
                    newFruit.transform.parent = transform;
                    newFruit.makerIndex = i;
                    fruits[i].maked = true;
                }
            }
        }

        if (windEffect != 0)
        {
            // The phase advances 0.1 per second plus 0.04 × |Define.wind| per second, so stronger
            // wind in either direction speeds up the sway.
            timer += Define.deltaTime * 0.1f + Mathf.Abs(Define.wind * 0.04f) * Define.deltaTime;

            // A product of cosines at 1, 3, 5 and 7 times the base frequency gives an irregular
            // sway between −1 and 1, with a small fast ripple of ±0.02 added.
            wind =
                Mathf.Cos(timer * Mathf.PI) *
                Mathf.Cos(timer * 3 * Mathf.PI) *
                Mathf.Cos(timer * 5 * Mathf.PI) *
                Mathf.Cos(timer * 7 * Mathf.PI) +

                Mathf.Cos(timer * 25.0f * Mathf.PI) * 0.02f;

            // Scaled to about ±15 degrees by windEffect; a windEffect of 0 skips the wave but
            // still keeps the hit shake.
            wind = wind * 15.0f * windEffect + m_Wave_x.GetValue() * 15.0f;
        }
        else
        {
            wind = m_Wave_x.GetValue() * 15.0f;
        }

        wind += Define.wind * 3.0f * windEffect;

        if (Define.gameType == GameType.Challenge)
        {
            // dis is how far the tree lies behind challengeDistace + 12. Example: a tree at
            // challengeDistace + 5 has dis 7 and grows at 3 per second, reaching full size in
            // about a third of a second; one at challengeDistace + 10 has dis 2 and stays at 0.01.
            float dis = Define.challengeDistace + 12.0f - m_Transform.position.x;
            bool outStart = m_Transform.position.x - (Define.challengeDistace - 10.0f) < 0.0f;

            float scaleV = m_Transform.localScale.x;

            if (dis > 3.0f)
            {
                scaleV += Define.deltaTime * 3.0f;
                m_Transform.localScale = Vector3.one * Mathf.Clamp(scaleV, 0.03f, 1.0f);
            }
            else
            {
                m_Transform.localScale = Vector3.one * 0.01f;
            }

            // Quaternion.Slerp clamps its factor, so for dis of 0 or less the tree keeps the full
            // appear rotation and turns toward localRot as dis nears 1.
            if (dis < 1.0f)
            {
                m_Transform.rotation = Quaternion.Euler(0, 0, wind) *
                    Quaternion.Slerp(Define.ObjChallengeAppearRot, localRot, dis);
            }
            else if (outStart)
            {
                // Once the tree is more than 10 units behind challengeDistace, it falls under
                // gravity and tips toward the disappear rotation as its fall speed grows, fully by
                // 10 units per second. Below y = −7 it is destroyed.
                accelerationY -= 9.81f * Define.deltaTime;
                m_Transform.position += new Vector3(0, accelerationY * Define.deltaTime, 0);

                m_Transform.rotation = Quaternion.Euler(0, 0, wind) *
                    Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, Mathf.Clamp01(-accelerationY * 0.1f));

                if (m_Transform.position.y < -7.0f)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else
            {
                m_Transform.rotation = Quaternion.Euler(0, 0, wind) * localRot;
            }

            // Collision is on only at full size; the Clamp above makes a scale of exactly 1.0
            // reachable.
            if (m_Transform.localScale.x == 1.0f)
            {
                if (collider.enabled == false)
                {
                    collider.enabled = true;
                }
            }
            else
            {
                if (collider.enabled == true)
                {
                    collider.enabled = false;
                }
            }
        }
        else
        {
            m_Transform.rotation = Quaternion.Euler(0, 0, wind) * localRot;
        }

        if (Define.treeLogs.Count > 0)
        {
            for (int i = 0; i < Define.treeLogs.Count; i++)
            {
                // Only logs with non-kinematic rigidbodies bend the tree, and only when they are
                // within 11 units behind to 1 unit ahead of it on X. Each qualifying log
                // overwrites the rotation, so the last one in the list wins.
                if (Define.treeLogs[i].rigidbody.isKinematic == false)
                {
                    float x = Define.treeLogs[i].m_Transform.position.x - m_Transform.position.x;

                    if (x < 1.0f && x >= -11.0f)
                    {
                        float z = Define.treeLogs[i].m_Transform.position.z - m_Transform.position.z;

                        if (z > 0)
                        {
                            z = Mathf.Abs(z);

                            if (z < 2.0f)
                            {
                                // A log 0–2 units on the positive-Z side tilts the tree up to −120
                                // degrees about X as it gets closer: at z = 1, (2 − 1) × 0.5 = 0.5
                                // gives −60.
                                z = 2.0f - z;

                                m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(0, -120.0f, z * 0.5f), 0, wind) * localRot;
                            }
                        }
                        else
                        {
                            z = Mathf.Abs(z);

                            if (z > 3.0f)
                            {
                                // On the other side the tree stays fully tilted within 3 units and
                                // straightens over the next 5: at |z| = 5.5, (5.5 − 3) × 0.2 = 0.5
                                // gives −60, and from |z| = 8 it is upright.
                                z -= 3.0f;

                                m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120.0f, 0, z * 0.2f), 0, wind) * localRot;
                            }
                            else
                            {
                                m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(-120.0f, 0, 0), 0, wind) * localRot;
                            }
                        }
                    }
                }
            }
        }
    }
}
