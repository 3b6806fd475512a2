/*
 * Moves a UFO sideways in the direction given by bRight, with a speed that keeps rising and a
 * cosine bob around its start height. It moves only in the play or fail state and while the game
 * is not stopped. Hit switches it into beam mode: it drifts back until it is 10 behind the
 * challenge distance, then moves forward. In beam mode it sends UFOlight every 0.1 seconds to
 * animals in a sphere of radius 3, 5 units below it. It is destroyed once it is 30 units from the
 * challenge distance.
 */
using UnityEngine;
/// <summary>
/// UFO 제어 컴포넌트
/// </summary>
public class UFO : MonoBehaviour
{
    private bool bHit;
    Transform m_Transform;
    public LayerMask layerMask;
    public AudioClip hitAudio;

    GameObject lightObj;
    Vector3 position;
    /// <summary>
    /// 동물을 타격까지의 남은 시간
    /// </summary>
    float sendDamage;

    [System.NonSerialized]
    public bool bRight;
    float speed = 1.5f;
    [System.NonSerialized]
    public float speedScale = 1;

    bool bHitPos;
		    
    void Start()
    {
        m_Transform = transform;
        // The random base speed between 1.1 and 1.3 keeps UFOs from moving in lockstep.
        speed = Random.Range(1.1f, 1.3f);
        position = m_Transform.position;
        lightObj = m_Transform.GetChild(0).gameObject;
        lightObj.active = false;

        // Each UFO adds itself to Define.ufoCount on start.
        Define.ufoCount++;
    }



    void Update()
    {
				if (Define.stageStage != StageState.ePlay
					&& Define.stageStage != StageState.eFail)
				{
						return;
				}

        if (Define.gameStop)
            return;
                // Speed rises by speedScale per second for as long as the UFO updates.
                speed += Define.deltaTime * speedScale;
        if (bRight)
        {
            if (!bHit)
            {
                // Height bobs by cos(x*0.5)*speed/10 around the start height, so the bob widens as
                // speed rises; at speed 2 it is plus or minus 0.2.
                m_Transform.position = new Vector3(m_Transform.position.x + speed * Define.deltaTime,
					position.y + Mathf.Cos(m_Transform.position.x * 0.5f) * speed / 10f, position.z);
            }
        }
        else
        {
            if (!bHit)
            {
                m_Transform.position = new Vector3(m_Transform.position.x - speed * Define.deltaTime,
				position.y + Mathf.Cos(m_Transform.position.x * 0.5f) * speed / 10f, position.z);
            }
        }
        if (bHit)
        {
            if (bHitPos)
            {
                // The beam drift runs at 1.5 times speed with no bob, first backward until 10
                // behind the challenge distance.
                m_Transform.position = new Vector3(m_Transform.position.x - 1.5f * speed * Define.deltaTime,
                    position.y, position.z);

                if (Define.challengeDistace - m_Transform.position.x > 10)
                    bHitPos = false;
            }
            else
            {
                m_Transform.position = new Vector3(m_Transform.position.x + 1.5f * speed * Define.deltaTime,
                    position.y, position.z);
            }
        }


        // Distance is measured on both sides, so a UFO is removed 30 units ahead or behind.
        if (Mathf.Abs(Define.challengeDistace - m_Transform.position.x) > 30)
        {
            Destroy(gameObject);
        }

        if (bHit)
        {
            // Scrolls the light texture vertically to animate the beam.
            lightObj.renderer.material.mainTextureOffset = new Vector2(0, -(Time.time * 5) % 10);
            sendDamage -= Define.deltaTime;
            if (sendDamage < 0)
            {
                // sendDamage starts at 0, so the first pulse fires on the first beam frame, then
                // about ten times a second.
                sendDamage = 0.1f;

									Collider[] hitColliders = Physics.OverlapSphere(new Vector3(0, -5, 0) + m_Transform.position, 3, layerMask.value);

                foreach (Collider c in hitColliders)
                {
                    Animal animal = c.GetComponent<Animal>();
                    if (animal)
                    {
                        animal.UFOlight(bRight);
                    }
                }
            }
        }

    }

    public void Hit()
    {
        // Repeated hits are ignored once the beam is on.
        if (bHit)
            return;
        bHit = true;
				if(Define.audioEnable)
				{
					 AudioSource.PlayClipAtPoint(hitAudio, Vector3.zero);
				}
        bHitPos = true;
        lightObj.active = true;
    }

}
