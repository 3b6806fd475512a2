using UnityEngine;
/// <summary>
/// Challenge rocket: hit, it boosts the run
/// </summary>
public class ScrollBoost : MonoBehaviour
{
    public float boostPower = 100f;
    public AudioClip hitAudio;
    bool bHit;

    void Start()
    {
        Define.rocketCount++;
    }

    void Update()
    {
        if (transform.position.x < Define.challengeDistace - 20.0f)
        {
            Destroy(gameObject);
        }
    }

    public void Hit(bool in_byThrow)
    {
        if (bHit)
            return;
        bHit = true;

        if (Define.audioEnable && hitAudio != null)
        {
            AudioSource.PlayClipAtPoint(hitAudio, transform.position);
        }
        Define.challengeManager.ScrollBoost(true, boostPower);
        Destroy(gameObject);
    }
}
