/*
 * Physics block that reacts once to striking another BlockAnimal: it plays sounds, adds smoke,
 * lightens and releases its rigidbody constraints. bHit marks blocks that no longer react; Start
 * sets it for blocks that begin unconstrained, and FreezeBlock, HintBlock and HideBlock set it
 * when they change the block. Update pulses hint blocks, shows hidden ones while
 * Mathf.Sin(hideTimer) is positive and destroys them after 2 seconds, and destroys any block below
 * y -20.
 */
using UnityEngine;

public class BlockAnimal : MonoBehaviour {
	
    private bool bHit = false;
    public AudioClip deadAudio;
    private Transform m_Transform;
    private bool bHide;
    private bool bHint;
    private float hideTimer;

    void Start() {
        m_Transform = transform;
        if(this.rigidbody.constraints == RigidbodyConstraints.None) {
            bHit = true;
        }
    }

    void Update() {
        if(bHint) {
            // Each channel, alpha included, swings by 0.2 either side of 0.5 at 8 radians per
            // second.
            renderer.material.color = new Color(0.5f, 0.5f, 0.5f) - Color.white * Mathf.Sin(Time.time * 8) * 0.2f;
        }
        if(bHide) {
            hideTimer += Define.deltaTime;
            if(Mathf.Sin(hideTimer) > 0) {
                renderer.enabled = true;
            }else {
                renderer.enabled = false;
            }
            if(hideTimer > 2) {
                Destroy(gameObject);
            }
        }
        if(m_Transform.position.y < -20) {
            Destroy(gameObject);
        }
    }

    public void FreezeBlock() {
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        bHit = true;
    }

    public void HintBlock() {
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        bHit = true;
        bHint = true;
        renderer.material.color = new Color(0.4f, 0.4f, 0.4f);
    }

    public void HideBlock() {
        bHit = true;
        bHide = true;
        renderer.material.color = new Color(0.2f, 0.2f, 0.2f);
    }

    void OnCollisionEnter(Collision collision) {
        // Every collision, whether the block reacts or not, resets the boss stop timer to 4.
        Define.collectionBoss.stop_timer = 4;
        if(!bHit) {
            BlockAnimal ba = collision.gameObject.GetComponent<BlockAnimal>();
            if(ba) {
                bHit = true;
                if(Define.audioEnable) {
                    AudioSource.PlayClipAtPoint(Define.player.sound_collision, Vector3.zero);
                    if(deadAudio) {
                        AudioSource.PlayClipAtPoint(deadAudio, Vector3.zero);
                    }
                }
                Define.smokeManager.AddSmoke(collision.contacts[0].point);
                renderer.material.color = new Color(0.8f, 0.8f, 0.8f);
                this.rigidbody.constraints = RigidbodyConstraints.None;
            }
        }
    }
}
