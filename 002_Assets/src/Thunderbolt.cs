/*
 * A screen-clearing special attack, kept as a single instance that survives scene loads. Fire
 * spends one stored charge, saves the new count and starts State_Fire. That coroutine slides a
 * dragon sprite in and out twice and calls SendDamage up to three times, which hits everything in
 * a 50-unit sphere around Define.challengeDistace. It also plays a sound and runs State_Light for
 * each approach. bFire is the shared run flag: State_Fire sets it and clears it at the end,
 * OnDisable clears it, and every loop stops as soon as it drops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ThunderboltLight
{
    public bool active;
    public float time;
    public Vector3 pos;
    public Sprite2 sprite;
}

public class Thunderbolt : MonoBehaviour
{
    private SpriteManager2 spriteManager;

    private Vector3 buttonPos;

    public SimpleSprite spriteDragon;

    public LayerMask layerMask;

    [NonSerialized]
    public bool bFire;
    [NonSerialized]
    public bool bEnable;

    public AudioClip audioD;

    private GameObject screenEffectObj;
    private GUITexture screenEffect;

    private SpriteManager2 spriteManager_Light;

    private void Awake()
    {
        // The first instance registers itself in Define.thunderbolt. Any later copy destroys
        // itself at once, and the return keeps it from overwriting the registration.
        if (Define.thunderbolt != null)
        {
            DestroyImmediate(gameObject);
            return;
        }

        Define.thunderbolt = this;
    }

    private void Start()
    {
        spriteDragon.gameObject.SetActiveRecursively(false);

        DontDestroyOnLoad(gameObject);

        spriteManager = GetComponent<SpriteManager2>();

        // The button centre sits 40 scaled GUI units from the right edge and 30 up. A square 50 ×
        // GUIScaleX wide around it is published as Define.gameThunderButtonRect.
        buttonPos = new Vector3(Define.screenWidth - 40.0f * Define.GUIScaleX, 30.0f * Define.GUIScaleY, 0.0f);

        float buttonSize = 50.0f * Define.GUIScaleX;

        Define.gameThunderButtonRect = new Rect(buttonPos.x - buttonSize * 0.5f, buttonPos.y - buttonSize * 0.5f, buttonSize, buttonSize);

        // Depends on child order: child 0 must carry the SpriteManager2 for the lightning sprites,
        // and child 1 the GUITexture used as the flash overlay.
        spriteManager_Light = transform.GetChild(0).gameObject.GetComponent<SpriteManager2>();
        screenEffectObj = transform.GetChild(1).gameObject;
        screenEffect = screenEffectObj.GetComponent<GUITexture>();

        screenEffect.enabled = false;
    }

    public void Fire()
    {
        if (!bEnable)
        {
            return;
        }

        if (bFire)
        {
            return;
        }

        // A charge is spent only when the attack is enabled, not already firing, and at least one
        // charge remains. The decrement is saved before the coroutine starts.
        if (Define.thunderboltCount <= 0)
        {
            return;
        }

        Define.thunderboltCount--;

        SaveManager.SetInt("Thunderbolt", Define.thunderboltCount);

        if (!bFire)
        {
            StartCoroutine(State_Fire());
        }
    }

    private void Update()
    {
        if (bEnable || Define.activeStore)
        {
            // The button sprite is shown while the attack is enabled or while the store is open.
            spriteManager.renderer.enabled = true;
        }
        else
        {
            spriteManager.renderer.enabled = false;
        }

        if (Define.thunderboltButtonPush)
        {
            // The push flag is cleared before Fire is called, so one press yields at most one Fire
            // call even if Fire returns early.
            Define.thunderboltButtonPush = false;
            Fire();
        }
    }

    /// <summary>
    /// Fades to black, shakes the camera and calls Thunderbolt on every Animal in the 50-unit
    /// sphere. It then switches the fade to yellow after 0.2 s and to white after 0.3 s and ends.
    /// </summary>
    private IEnumerator State_Slash()
    {
        float timer = 0.0f;

        bool fire_0 = false;
        bool fire_1 = false;

        V3ScreenEffect.instanse.SetFade(3.0f, Color.black);

        Define.mainCamera.Thunderbolt();

        Collider[] hits = Physics.OverlapSphere(new Vector3(Define.challengeDistace, 0, 0), 50.0f, layerMask);
        foreach (Collider coll in hits)
        {
            Animal animal = coll.GetComponent<Animal>();

            if (animal)
            {
                animal.Thunderbolt();
            }
        }

        while (true)
        {
            timer += Define.deltaTime;

            if (!fire_0 && timer > 0.2f)
            {
                fire_0 = true;
                V3ScreenEffect.instanse.SetFade(3.0f, Color.yellow);
            }

            if (!fire_1 && timer > 0.3f)
            {
                fire_1 = true;
                V3ScreenEffect.instanse.SetFade(3.0f, Color.white);
                break;
            }

            yield return 0;
        }
    }

    private IEnumerator State_Light()
    {
        // Points along the ground's downward axis; lightning bolts are lined up along this
        // direction.
        Vector3 groundDir = Define.groundRotation * -Vector3.up;

        Vector2[] uvs = new Vector2[] { new Vector2(0, 0), new Vector2(170, 0), new Vector2(340, 0) };

        Vector2 size = new Vector2(6.8266664f, 20.48f);

        float timer = 0;

        ThunderboltLight[] lights = new ThunderboltLight[6];

        for (int i = 0; i < lights.Length; i++)
        {
            lights[i] = new ThunderboltLight();

            lights[i].time = UnityEngine.Random.value * 0.4f;
            lights[i].sprite = spriteManager_Light.AddSprite(gameObject, 0, 0, 0, 0, 170, 512);

            // Bolt i is offset 4 − 2.1 × i along groundDir (4, 1.9, −0.2, −2.3, −4.4, −6.5 for the
            // six bolts). It is raised 0.4 × 20.48 ≈ 8.19 and placed 6 units behind to 7 ahead of
            // challengeDistace on X.
            lights[i].pos = groundDir * (4.0f - i * 2.1f) + Vector3.up * size.y * 0.4f + Vector3.right * (Define.challengeDistace + UnityEngine.Random.RandomRange(-6.0f, 7.0f));
        }

        screenEffect.enabled = true;

        // The flash overlay covers the middle tenth of the screen, starting at 45% of its width
        // and height.
        screenEffect.pixelInset = new Rect(Define.screenWidth * 0.45f, Define.screenHeight * 0.45f, Define.screenWidth * 0.1f, Define.screenHeight * 0.1f);


        Define.mainCamera.Thunderbolt();

        V3ScreenEffect.instanse.SetFade(4.0f, Color.white);

        float sk = 0.02f;

        while (bFire)
        {
            timer += Define.deltaTime;

            if (timer > 2.0f)
            {
                break;
            }

            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].time -= Define.deltaTime;

                // A bolt's countdown running below zero shows it. The frame index advances every
                // 0.05 s: at time −0.12, −time × 20 = 2.4 truncates to 2, giving uvs[2].
                if (lights[i].time < 0)
                {
                    lights[i].sprite.SetSizeXY(size.x, size.y);

                    lights[i].sprite.lowerLeftUV = uvs[(int)(-lights[i].time * 20) % 3];

                    // After 0.3 s of display the bolt hides and gets a new delay of up to 0.5 s
                    // and a new random spot.
                    if (lights[i].time < -0.3f)
                    {
                        lights[i].time = UnityEngine.Random.value * 0.5f;
                        lights[i].sprite.SetSizeXY(0, 0);

                        lights[i].pos = groundDir * (4.0f - i * 2.1f) + Vector3.up * size.y * 0.4f + Vector3.right * (Define.challengeDistace + UnityEngine.Random.RandomRange(-6.0f, 7.0f));
                    }
                }

                lights[i].sprite.TransformBillboarded(lights[i].pos);
            }

            // Jitters the overlay by up to ±0.02 on each axis every frame to make it shake.
            screenEffectObj.transform.localPosition = new Vector3(UnityEngine.Random.RandomRange(-sk, sk), UnityEngine.Random.RandomRange(-sk, sk), 0);

            yield return 0;
        }



        // Runs whether the loop ended after 2 seconds or because bFire dropped, so the overlay and
        // sprites are always released.
        screenEffect.enabled = false;

        for (int i = 0; i < lights.Length; i++)
        {
            lights[i].sprite.RemoveSprite();
        }


        yield return 0;
    }

    private void SendDamage()
    {
        // A collider carrying more than one of these components receives each matching hit.
        Collider[] hits = Physics.OverlapSphere(new Vector3(Define.challengeDistace, 0, 0), 50.0f, layerMask);
        foreach (Collider coll in hits)
        {
            Animal animal = coll.GetComponent<Animal>();

            if (animal)
            {
                animal.Thunderbolt();
            }

            Fruit fruit = coll.collider.GetComponent<Fruit>();

            if (fruit)
            {
                fruit.Hit();
            }

            BossBullet bullet = coll.collider.GetComponent<BossBullet>();

            if (bullet)
            {
                bullet.Hit(Vector3.down);
            }

            Boss boss = coll.collider.GetComponent<Boss>();

            if (boss)
            {
                boss.Hit();
            }
        }
    }

    private void OnDisable()
    {
        bFire = false;
    }

    private IEnumerator State_Fire()
    {
        bFire = true;

        float timer = 0.0f;

        spriteDragon.gameObject.SetActiveRecursively(true);

        float ratioPos = 0.0f;

        // Scales the dragon's X offset to the aspect ratio. With a 16:9 screen, 480 × 1.778 / 1.5
        // ≈ 569, so the target is (−589, 340) and the start lies 400 further left and 400 higher.
        float startX = 480.0f * (Define.screenWidth / Define.screenHeight) / 1.5f;

        Vector3 targetPos = new Vector3(-startX - 20.0f, 340.0f, 0.0f);

        Vector3 startPos = targetPos + new Vector3(-400.0f, 400.0f, 0.0f);

        spriteDragon.transform.position = startPos;

        // In Bowling, the stage's arrowTimer is set to 4 seconds while the attack plays.
        if (Define.stageManager.gameType == GameType.Bowling)
        {
            Define.stageManager.arrowTimer = 4.0f;
        }

        Define.thunderbolt_useCountByStage++;

        // The dragon sheet cell at (0, 256) is used while approaching, and (256, 256) while
        // pulling back.
        spriteDragon.SetLowerLeftPixel(0, 256);

        float skAmount = 6.0f * Define.GUIScaleX;

        // The first strike lands immediately, before the dragon has moved.
        if (bFire)
        {
            SendDamage();

            if (Define.audioEnable)
            {
                AudioSource.PlayClipAtPoint(audioD, Vector3.zero);
            }

            StartCoroutine(State_Light());
        }

        while (bFire)
        {
            timer += Define.deltaTime;

            if (timer > 2.0f)
            {
                break;
            }

            // At 3 per second ratioPos reaches 1 in a third of a second. The shake is multiplied
            // by ratioPos, so it grows as the dragon arrives.
            ratioPos += Define.deltaTime * 3.0f;

            ratioPos = Mathf.Clamp01(ratioPos);

            spriteDragon.transform.position = Vector3.Lerp(startPos, targetPos, ratioPos) + ratioPos * new Vector3(
                Mathf.Sin(Time.time * 40.0f) * skAmount,
                Mathf.Sin(Time.time * 30.0f) * skAmount, 0);

            yield return 0;
        }

        spriteDragon.SetLowerLeftPixel(256, 256);

        timer = 0.0f;

        while (bFire)
        {
            timer += Define.deltaTime;

            if (timer > 0.5f)
            {
                break;
            }

            // In 0.5 s at 0.4 per second, ratioPos falls from 1 to 0.8, so the dragon backs off
            // only slightly before the second strike.
            ratioPos -= Define.deltaTime * 0.4f;

            ratioPos = Mathf.Clamp01(ratioPos);

            spriteDragon.transform.position = Vector3.Lerp(startPos, targetPos, ratioPos);

            yield return 0;
        }


        if (bFire)
        {
            SendDamage();
        }

        spriteDragon.SetLowerLeftPixel(0, 256);

        timer = 0.0f;

        if (bFire)
        {
            if (Define.audioEnable)
            {
                AudioSource.PlayClipAtPoint(audioD, Vector3.zero);
            }

            StartCoroutine(State_Light());
        }

        while (bFire)
        {
            timer += Define.deltaTime;

            if (timer > 2.0f)
            {
                break;
            }

            ratioPos += Define.deltaTime * 3.0f;

            ratioPos = Mathf.Clamp01(ratioPos);

            spriteDragon.transform.position = Vector3.Lerp(startPos, targetPos, ratioPos) + ratioPos * new Vector3(
                Mathf.Sin(Time.time * 40.0f) * skAmount,
                Mathf.Sin(Time.time * 30.0f) * skAmount, 0);

            yield return 0;
        }


        // The third damage call is skipped in Boss stages, so a boss takes at most two strikes per
        // attack.
        if (bFire && Define.stageManager.gameType != GameType.Boss)
        {
            SendDamage();
        }

        spriteDragon.SetLowerLeftPixel(256, 256);

        timer = 0.0f;

        while (bFire)
        {
            timer += Define.deltaTime;

            if (timer > 2.0f)
            {
                break;
            }

            // This retreat lasts up to 2 s, taking ratioPos from 1 down to 0.2 before the dragon
            // is hidden.
            ratioPos -= Define.deltaTime * 0.4f;

            ratioPos = Mathf.Clamp01(ratioPos);

            spriteDragon.transform.position = Vector3.Lerp(startPos, targetPos, ratioPos);

            yield return 0;
        }

        bFire = false;

        spriteDragon.gameObject.SetActiveRecursively(false);
    }
}
