/*
 * A target that, once FlyToTheSky is called, leaves its parent, moves to layer 0, rises at 6 units
 * per second and is destroyed 0.6 seconds later, after setting the stage manager's arrowTimer to
 * 3. Before that, during an item tutorial, its colour pulses between 0.6 and 1.0 white while an
 * item is selected.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    private bool bFlyToTheSky;
    private Transform tTransform;

    private void Start()
    {
        tTransform = transform;
    }

    private void Update()
    {
        if (bFlyToTheSky)
        {
            tTransform.position += Vector3.up * Define.deltaTime * 6.0f;
        }

        else if (Define.stageManager.itemTutorial)
        {
            if (Define.itemType != ItemType.None)
            {
                renderer.material.color = Color.white * (0.8f + Mathf.Sin(Time.time * 20.0f) * 0.2f);
            }
            else
            {
                renderer.material.color = Color.white;
            }
        }
    }

    public void FlyToTheSky()
    {
        gameObject.layer = 0;
        bFlyToTheSky = true;
        Destroy(gameObject, 0.6f);
        // Unparenting keeps a moving parent from carrying the target while it rises.
        tTransform.parent = null;

        Define.stageManager.arrowTimer = 3.0f;
    }
}
