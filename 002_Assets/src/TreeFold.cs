/*
 * Animates a tree that sways with a layered cosine wind plus a wobble triggered by hits. Its first
 * child, the head, grows open and shrinks shut on a repeating timed cycle. In Challenge mode the
 * tree starts tiny and lying flat, grows as it comes into range and tilts up on arrival. Once
 * passed, it falls and tips away, and its collider is enabled only at full size. Any moving tree
 * log nearby overrides the rotation and bends the tree back.
 */
using UnityEngine;
/// <summary>
/// 건조한 지역의 나무
/// TreeTouch, TreePalm의 기능을 합함
/// </summary>
public class TreeFold : MonoBehaviour
{
	public float windEffect = 0.5f;
    Transform m_Transform;
    Transform m_TransformHead;
    Quaternion localRot;
    float wind;
	public float headTimer;
	float timer;
    CNoiseWave m_Wave_x = new CNoiseWave();
	public float openTime = 2.0f;
    public float closeTime = 2.0f;
    float headScale = 1;

    float accelerationY;

	void Awake()
	{
		m_Transform = transform;
	}

	void Start()
	{
		// localRot is the rest orientation that every rotation below is built on.
		localRot = m_Transform.rotation;
        if (Define.gameType == GameType.Challenge)
        {
            // The Challenge start pose lies at 270 degrees about x, nearly invisible and without
            // collision, until Update grows it.
            localRot = Quaternion.Euler(270, 0, 0);
            m_Transform.localScale = Vector3.one * 0.01f;
            collider.enabled = false;
        }
		m_TransformHead = m_Transform.GetChild(0);
		m_TransformHead.localScale = new Vector3(0.01f, 1, 0.01f);
		// Seeding the wind phase with the x position makes neighbouring trees sway out of step.
		timer = m_Transform.position.x;

		m_TransformHead.localScale = new Vector3(0.01f, 1, 0.01f);
	}

    public void Hit()
    {
        // Restarts the noise wave with a fresh random seed, so each hit gives a different wobble
        // that feeds the wind angle in Update.
        m_Wave_x.Setup(1, 0.1f, 5, Random.value * 100);
    }

	void Update()
	{
		if (windEffect != 0)
		{
			// Phase advances 0.1 per second, plus 0.04 per second per unit of global wind, so
			// stronger wind in either direction speeds up the sway.
			timer += Define.deltaTime * 0.1f + (Mathf.Abs(Define.wind * 0.04f) * Define.deltaTime);
			// The product of cosines at 1, 3, 5 and 7 times the base frequency gives an irregular
			// swing of about -1 to 1, with a small fast ripple at 25.
			wind = Mathf.Cos(timer * Mathf.PI) * Mathf.Cos(timer * 3 * Mathf.PI)
                  * Mathf.Cos(timer * 5 * Mathf.PI) * Mathf.Cos(timer * 7 * Mathf.PI)
					+ Mathf.Cos(timer * 25 * Mathf.PI) * 0.02f;

			// Converts to degrees: with windEffect 0.5 the sway peaks near 7.5 degrees, plus 15
			// degrees per unit of hit wobble.
			wind = wind * 15 * windEffect + m_Wave_x.GetValue() * 15;
		}
		else
		{
			wind = m_Wave_x.GetValue() * 15;
		}

        // Adds a steady lean of 3 degrees per unit of global wind, scaled by windEffect.
        wind += Define.wind * 3 * windEffect;
        headTimer += Define.deltaTime;
        // The head grows at 4 per second while headTimer is under openTime, then shrinks, and the
        // cycle restarts after openTime plus closeTime; the defaults give a 4 second cycle.
        if (headTimer < openTime)
        {
            headScale += Define.deltaTime * 4;
        }
        else
        {
            headScale -= Define.deltaTime * 4;
            if (openTime + closeTime < headTimer)
            {
                headTimer = 0;
            }
        }
        headScale = Mathf.Clamp01(headScale);
		m_TransformHead.localScale = new Vector3(headScale, 1, headScale);

        if (Define.gameType == GameType.Challenge)
        {
            // dist measures the tree's position against the challenge distance plus 12. For
            // example, a distance of 100 and a tree at x 105 give dist 7, so the tree is growing.
            float dist = Define.challengeDistace + 12 - m_Transform.position.x;

            // bDisappear becomes true once the tree is more than 10 units behind the challenge
            // distance.
            bool bDisappear = (m_Transform.position.x - (Define.challengeDistace - 10)) < 0;

            float scale = m_Transform.localScale.x;
            if (dist > 3)
            {
                scale += Define.deltaTime * 3;
                scale = Mathf.Clamp01(scale);
                m_Transform.localScale = Vector3.one * scale;
            }
            else
            {
                m_Transform.localScale = Vector3.one * 0.01f;
            }


            // Slerp clamps its blend to 0..1, so a negative dist holds the appear pose and the
            // tree reaches localRot as dist nears 1.
            if (dist < 1)
                m_Transform.rotation = Quaternion.Euler(0, 0, wind) * Quaternion.Slerp(Define.ObjChallengeAppearRot, localRot, dist);
            else if (bDisappear)
            {
                // While falling, the speed gains 9.81 per second downward; the tip to the
                // disappear pose completes at a fall speed of 10, and the tree is destroyed below
                // y -7.
                accelerationY -= 9.81f * Define.deltaTime;
                m_Transform.position += new Vector3(0, accelerationY * Define.deltaTime, 0);
                m_Transform.rotation = Quaternion.Euler(0, 0, wind) * Quaternion.Slerp(localRot, Define.ObjChallengeDisappearRot, Mathf.Clamp01(-accelerationY * 0.1f));

                if (m_Transform.position.y < -7)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else
                m_Transform.rotation = Quaternion.Euler(0, 0, wind) * localRot;

            // The collider turns on only once growth reaches full scale, which Clamp01 lands on
            // exactly.
            if (m_Transform.localScale.x == 1)
            {
                if (!collider.enabled)
                {
                    collider.enabled = true;
                }
            }

        }
        else
            m_Transform.rotation = Quaternion.Euler(0, 0, wind) * localRot;


        // Each non-kinematic log between 11 units behind and 1 ahead in x bends the tree about x.
        // When several logs are in range, the last matching one in the list decides.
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
                            // A log on the positive z side within 2 bends the tree more as it
                            // nears; a gap of 0.5 gives Lerp(0,-120,0.75), which is -90 degrees.
                            length = 2 - length;

                            m_Transform.rotation = Quaternion.Euler(Mathf.Lerp(0, -120, length * 0.5f), 0, wind) * localRot;
                        }

                    }
                    else
                    {
                        length = Mathf.Abs(length);

                        // On the other side the bend holds at -120 within 3 units and eases back
                        // to 0 at 8 units.
                        if (length > 3)
                        {
                            length -= 3;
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
