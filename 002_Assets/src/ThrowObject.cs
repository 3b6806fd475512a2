/*
 * Holds the per-type tuning data for a thrown object, including speeds, upgrade tables, lifetime
 * and bounce forces, and drives its physics after an impact. Hit makes the rigidbody dynamic,
 * moves it to layer 12, launches it along Define.arrowDirection and deletes any child trail
 * renderers. From then on, FixedUpdate pushes ball types back and down on every physics step.
 * OnCollisionEnter lets ball and multi types knock over Animals they touch while still moving
 * fast.
 */
using UnityEngine;

public class ThrowObject : MonoBehaviour
{
    public GameObject model;
    public ThrowType type;
    public string infoEng;
    public string infoJap;
    public float[] speed;
    public float collisionRadius;
    public float cameraOffset;
    public int[] upgrade_cost;
    public int[] upgrade_power;
    public int[] upgrade_callTime;
    public bool enableQuickShot = true;
    public float lifeTime = 3.0f;

    public float bounceUp = 3.0f;
    public float bounceForward = 3.0f;

    private bool hit;

    private void Start()
    {
        // Render queue 3500 draws the model after the default Transparent queue (3000).
        model.renderer.material.renderQueue = 3500;
    }

    private void Update()
    {
    }

    private void FixedUpdate()
    {
        if (type == ThrowType.eBall || type == ThrowType.eBall_1)
        {
            if (hit)
            {
                // Applied on every physics step once hit, so ball types keep drifting back and
                // down after the bounce.
                rigidbody.AddForce((Vector3.back + Vector3.down) * 5.0f);
            }
        }
    }

    public void Hit(bool in_hit)
    {
        rigidbody.isKinematic = false;
        rigidbody.gameObject.layer = 12;
        hit = true;

        // A true argument uses the tunable bounceForward and bounceUp and adds spin around X. A
        // false one uses a fixed, much stronger push of 100 along the arrow direction and 50 up.
        if (in_hit)
        {
            rigidbody.AddForce(Define.arrowDirection * bounceForward + Vector3.up * bounceUp);
            rigidbody.AddTorque(Vector3.right * 100.0f);
        }
        else
        {
            rigidbody.AddForce(Define.arrowDirection * 100.0f + Vector3.up * 50.0f);
        }

        // Resets only the child model's spin; the rigidbody's own rotation is untouched.
        model.transform.localRotation = Quaternion.identity;

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<TrailRenderer>() != null)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (type != ThrowType.eBall && type != ThrowType.eBall_1 && type != ThrowType.eMulti && type != ThrowType.eMulti_1)
        {
            return;
        }

        // A squared speed below 10 means under about 3.16 units per second, too slow to knock an
        // animal.
        if (rigidbody.velocity.sqrMagnitude < 10.0f)
        {
            return;
        }

        for (int i = 0; i < collision.contacts.Length; i++)
        {
            Animal animal = collision.contacts[i].otherCollider.GetComponent<Animal>();

            // Animals whose bHit is already set are skipped, as are all contacts once the
            // rigidbody is asleep.
            if (animal && !rigidbody.IsSleeping() && !animal.bHit)
            {
                animal.HitbyAnimal(collision.contacts[0].point);
            }
        }
    }
}
