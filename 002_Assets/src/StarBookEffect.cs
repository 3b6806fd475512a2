/*
 * Draws ten twinkling star sprites scattered on a ring around the screen centre, each spinning and
 * pulsing in size with the sine of its own timer. Start creates the particles and registers one
 * GUI sprite per particle with the SpriteManager2 on this object. Update advances them every frame
 * and respawns any whose sine has gone negative. It also scales every sprite by a factor taken
 * from bookSelect.movePowerRatio, so the stars shrink and vanish as that value grows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class StarBookParticle
{
    public Vector3 position = Vector3.zero;

    public Vector3 velocity = Vector3.zero;

    public float rot;

    public float rotVel;

    public float size;
    /// <summary>
    /// Phase passed to Mathf.Sin in Update; the star is visible only while the sine is positive,
    /// and timerSpeed sets how fast the phase advances.
    /// </summary>
    public float timer;
    public float timerSpeed;

    public Sprite2 sprite;
    /// <summary>
    /// Used only as the alpha of a white tint, so it controls transparency rather than hue.
    /// </summary>
    public float color = 1.0f;
}

public class StarBookEffect : MonoBehaviour
{
    private SpriteManager2 spriteManager;

    public BookSelect bookSelect;

    private List<StarBookParticle> particles = new List<StarBookParticle>();

    private void Start()
    {
        spriteManager = GetComponent<SpriteManager2>();

        // A render queue above Unity's Transparent queue (3000), so these sprites draw after
        // ordinary transparent geometry.
        spriteManager.material.renderQueue = 3101;

        for (int i = 0; i < 10; i++)
        {
            StarBookParticle particle = new StarBookParticle();

            Vector2 ranPos = UnityEngine.Random.insideUnitCircle;

            // Normalizing before scaling puts the star on a ring rather than inside a disc. A
            // factor of 0.5–0.8 times 0.3 × screenWidth gives a distance of 15–24% of the screen
            // width from centre, and screenWidth is used on both axes so the ring stays circular.
            ranPos.Normalize();
            ranPos *= UnityEngine.Random.Range(0.5f, 0.8f);

            Vector3 centerPos = new Vector3(Define.screenWidth * 0.3f * ranPos.x, Define.screenWidth * 0.3f * ranPos.y, 0.0f);

            // A random phase of 0–100 radians keeps the stars from pulsing in step.
            particle.timer = UnityEngine.Random.value * 100.0f;
            particle.timerSpeed = UnityEngine.Random.Range(1.0f, 2.0f);
            particle.position = centerPos + new Vector3(Define.screenWidth * 0.5f, Define.screenHeight * 0.5f, 0.0f);
            particle.velocity = Vector3.zero;
            particle.rot = UnityEngine.Random.value * 360.0f;
            particle.rotVel = UnityEngine.Random.Range(-50.0f, 50.0f);
            particle.size = 64.0f * Define.GUIScaleX * UnityEngine.Random.Range(0.4f, 1.0f);
            particle.sprite = spriteManager.AddSpriteGui(null, particle.size, particle.size, 0, 0, 64, 64);
            particle.color = UnityEngine.Random.Range(0.5f, 0.9f);

            particles.Add(particle);
        }
    }

    private void Update()
    {
        // Example: with screenWidth 1000 and movePowerRatio ±100, 100/500 = 0.2 gives (0.5 − 0.2)
        // × 2 = 0.6; with a ratio of 0 the factor is 1. Any value below 0.3 is forced to 0, which
        // hides every star once |movePowerRatio| exceeds 0.175 × screenWidth.
        float ratioV = (0.5f - Mathf.Abs(bookSelect.movePowerRatio) / (Define.screenWidth * 0.5f)) * 2.0f;
        if (ratioV < 0.3f)
        {
            ratioV = 0.0f;
        }

        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].position += particles[i].velocity * Define.deltaTime;

            particles[i].rot += particles[i].rotVel * Define.deltaTime;

            particles[i].timer += Define.deltaTime * particles[i].timerSpeed;
            float size = particles[i].size * Mathf.Sin(particles[i].timer);
            // A negative sine ends the visible half of the cycle, so the star is hidden this frame
            // and respawned at a new spot. The new random phase can also land in a negative half,
            // in which case the star respawns again on the next frame.
            if (size < 0.0f)
            {
                size = 0.0f;

                Vector2 ranPos = UnityEngine.Random.insideUnitCircle;

                ranPos.Normalize();
                ranPos *= UnityEngine.Random.Range(0.4f, 0.7f);

                Vector3 centerPos = new Vector3(Define.screenWidth * 0.3f * ranPos.x, Define.screenWidth * 0.3f * ranPos.y, 0.0f);

                particles[i].position = centerPos + new Vector3(Define.screenWidth * 0.5f, Define.screenHeight * 0.5f, 0.0f);
                // Respawned stars use a slightly tighter ring, a larger size range and a faster
                // timer (2–4) than the ones created in Start.
                particles[i].size = 64.0f * Define.GUIScaleX * UnityEngine.Random.Range(0.6f, 1.2f);

                particles[i].timer = UnityEngine.Random.value * 100.0f;
                particles[i].timerSpeed = UnityEngine.Random.Range(2.0f, 4.0f);
                particles[i].color = UnityEngine.Random.Range(0.5f, 0.9f);
            }

            particles[i].sprite.SetColor(new Color(1.0f, 1.0f, 1.0f, particles[i].color));

            particles[i].sprite.SetSizeXY(size * ratioV, size * ratioV);
            particles[i].sprite.TransformBillboarded(particles[i].position, Quaternion.Euler(0, 0, particles[i].rot));
        }
    }
}
