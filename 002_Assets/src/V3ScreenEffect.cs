/*
 * Shows a full-screen sprite that fades from a chosen colour to clear. SetFade sets the colour,
 * the speed and a timer of 1.1, and each Update lowers the timer by the clamped frame time times
 * the speed. The renderer is hidden once the timer reaches zero or below.
 */
using UnityEngine;

public class V3ScreenEffect : MonoBehaviour
{
    public static V3ScreenEffect instanse;

    PackedSprite sprite;

    float timer = 1f;
    float speed = 2f;
    Color color = Color.black;
    Color mColor = Color.black;
    Color windowBackColor = new Color(0, 0, 0, 0.7f);

    void Awake()
    {
        instanse = this;
        Define.screenEffect = this;
    }
    // Use this for initialization
    void Start()
    {
        this.transform.localPosition = Vector3.zero;
        this.sprite = this.GetComponent<PackedSprite>();
        this.renderer.enabled = false;
    }

    public void SetFade(float in_speed, Color in_color)
    { 
        color = in_color;
        mColor = in_color;
        speed = in_speed;
        // Starting above 1 holds full colour briefly, because Clamp01 keeps t at 1 until the timer
        // falls to 1; at speed 2 and 60 fps this lasts about 0.05 seconds.
        timer = 1.1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.renderer.material.renderQueue != 4000)
        {
            this.renderer.material.renderQueue = 4000;
        }

        this.transform.localPosition = new Vector3(0, 0, -45f);

        if (timer <= 0f)
        {
            if (this.renderer.enabled != false)
            {
                this.renderer.enabled = false;
            }
        }
        else
        {
            if (this.renderer.enabled != true)
            {
                this.renderer.enabled = true;
            }

            float t = Mathf.Clamp01(timer);
            mColor = Color.Lerp(Color.clear, color, t);
        }

        float deltaTime = Define.deltaTime;
        // The clamp limits one frame's progress to between 1/120 and 1/30 of a second, times the
        // speed.
        deltaTime = Mathf.Clamp(deltaTime, 1f / 120, 1f / 30);
        timer -= deltaTime * speed;

        // The colour is pushed only while the fade is running.
        if (timer > 0 && this.sprite.enabled)
        {
            this.sprite.SetColor(mColor);
        }
    }
}
