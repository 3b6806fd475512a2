// Replacement for the EZ GUI asset (global namespace, as the asset), written from the game's calls, with the
// project's own additions (*_evvetia). Controls do their work: a tap raises PRESS, RELEASE, TAP; the button then sets
// UIButton.index_static_evvetia, plays its click sound, invokes its method by name after its delay on unscaled time
// and calls its value-changed delegate. Nothing is drawn: sprites and texts keep the values they are given.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public delegate void EZValueChangedDelegate(IUIObject obj);
public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public interface IUIObject
{
    GameObject gameObject { get; }
    Transform transform { get; }
}

public interface IUIListObject : IUIObject { }

public struct POINTER_INFO
{
    public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, MOVE_OFF, RELEASE_OFF, DRAG }
    public INPUT_EVENT evt;
}

// EZ GUI's manager: input lock, click sounds, and the unscaled clock that runs delayed invokes and animations.
public class UIManager : MonoBehaviour
{
    static UIManager s_Instance;
    int lockCount;
    public bool audioEnable = true;
    internal readonly List<KeyValuePair<float, Action>> pending = new List<KeyValuePair<float, Action>>();

    public static UIManager instance
    {
        get
        {
            if (!s_Instance) s_Instance = (UIManager)FindObjectOfType(typeof(UIManager));
            if (!s_Instance) s_Instance = new GameObject("UIManager").AddComponent<UIManager>();
            return s_Instance;
        }
    }
    void Awake() { s_Instance = this; }

    public void LockInput() { lockCount++; }
    public void UnlockInput() { lockCount = Math.Max(lockCount - 1, 0); }
    public bool inputLocked { get { return lockCount > 0; } }

    // Runs the action after the delay, in real (unscaled) time.
    internal static void After(float delay, Action action)
    {
        instance.pending.Add(new KeyValuePair<float, Action>(Time.realtimeSinceStartup + delay, action));
    }

    void Update()
    {
        foreach (KeyValuePair<float, Action> p in pending.ToArray())
            if (p.Key <= Time.realtimeSinceStartup + 1e-4f && pending.Remove(p)) p.Value();
    }

    // The host's tap: PRESS, RELEASE, TAP on the active, enabled control of that GameObject.
    public static bool Tap(GameObject target)
    {
        AutoSpriteControlBase control = target ? target.GetComponent<AutoSpriteControlBase>() : null;
        if (control == null || !target.activeSelf || !control.enabled || instance.inputLocked) return false;
        control.Input(POINTER_INFO.INPUT_EVENT.PRESS);
        control.Input(POINTER_INFO.INPUT_EVENT.RELEASE);
        control.Input(POINTER_INFO.INPUT_EVENT.TAP);
        return true;
    }

    // The host's hold: PRESS on the control now, RELEASE when it lets go.
    public static bool Hold(GameObject target, bool down)
    {
        AutoSpriteControlBase control = target ? target.GetComponent<AutoSpriteControlBase>() : null;
        if (control == null || !target.activeSelf || !control.enabled || instance.inputLocked) return false;
        control.Input(down ? POINTER_INFO.INPUT_EVENT.PRESS : POINTER_INFO.INPUT_EVENT.RELEASE);
        return true;
    }

    // The host's drag of a slider to a value from 0 to 1.
    public static bool Slide(GameObject target, float value)
    {
        UISlider slider = target ? target.GetComponent<UISlider>() : null;
        if (slider == null || !target.activeSelf || instance.inputLocked) return false;
        slider.Drag(value);
        return true;
    }

    // "The screen": the active texts with what they say, the active controls and the stars; panels the game parks far
    // from the GUI camera (1000 units or more away) are off the screen.
    public static List<string> Screen()
    {
        List<string> lines = new List<string>();
        foreach (SpriteText t in FindObjectsOfType<SpriteText>())
            if (!string.IsNullOrEmpty(t.Text) && OnScreen(t)) lines.Add("text " + t.name + ": " + SpriteText.Plain(t.Text));
        foreach (AutoSpriteControlBase c in FindObjectsOfType<AutoSpriteControlBase>())
            if (c.enabled && OnScreen(c)) lines.Add("control " + c.name);
        // the stars a result or a stage button shows (frame 0 lit)
        foreach (PackedSprite p in FindObjectsOfType<PackedSprite>())
            if (p.name.StartsWith("star") && OnScreen(p)) lines.Add("sprite " + p.name + ": frame " + p.frameIndex);
        return lines;
    }
    static bool OnScreen(Component c) { return c.transform.position.magnitude < 1000f; }
}

// ---- sprites ------------------------------------------------------------------------------------------------------

public class SpriteRoot : MonoBehaviour
{
    public Color color = Color.white;
    public SpriteManager2 manager;
    public float width, height;
    public virtual void SetColor(Color c) { color = c; }
    public void SetSize(float w, float h) { width = w; height = h; }
    public void Hide(bool tf) { if (renderer) renderer.enabled = !tf; }
}

public class SpriteBase : SpriteRoot { }

public class AutoSpriteBase : SpriteBase
{
    public int startFrame_evvetia;
    public int animIndex { get; private set; }
    public int frameIndex { get; private set; }
    public void SetFrame(int anim, int frame) { animIndex = anim; frameIndex = frame; }
    public void PlayAnim(int anim) { animIndex = anim; frameIndex = 0; }
    public void PlayAnim(string name) { frameIndex = 0; }
    // A sprite (re)started or re-enabled shows the frame it keeps.
    protected virtual void Start() { if (startFrame_evvetia != 0) SetFrame(0, startFrame_evvetia); }
}

public class PackedSprite : AutoSpriteBase { }

public class SimpleSprite : SpriteBase
{
    public Vector2 lowerLeftPixel, pixelDimensions;
    public Material material;
    public void Setup(float w, float h, Vector2 lowerleftPixel, Vector2 pixeldimensions)
    {
        SetSize(w, h);
        lowerLeftPixel = lowerleftPixel;
        pixelDimensions = pixeldimensions;
    }
    public void Setup(float w, float h, Vector2 lowerleftPixel, Vector2 pixeldimensions, Material material)
    {
        Setup(w, h, lowerleftPixel, pixeldimensions);
        this.material = material;
    }
    public void SetLowerLeftPixel(int x, int y) { lowerLeftPixel = new Vector2(x, y); }
}

public class SpriteText : MonoBehaviour
{
    public Color color = Color.white;
    public float characterSize = 1f;
    [SerializeField] string text = "";
    public string Text { get { return text; } set { text = value ?? ""; } }
    public Color Color { get { return color; } set { color = value; } }
    public void SetColor(Color c) { color = c; }
    public void SetCharacterSize(float size) { characterSize = size; }
    // The width the text takes: half its character size a letter, colour tags left out.
    public float TotalWidth { get { return Plain(text).Split('\n').Max(l => l.Length) * characterSize * 0.5f; } }
    internal static string Plain(string s) { return Regex.Replace(s ?? "", @"\[#[0-9A-Fa-f]{6}\]", ""); }
}

// ---- controls -----------------------------------------------------------------------------------------------------

public class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
    protected EZValueChangedDelegate changeDelegate;
    protected EZInputDelegate inputDelegate;
    public void SetValueChangedDelegate(EZValueChangedDelegate del) { changeDelegate = del; }
    public void SetInputDelegate(EZInputDelegate del) { inputDelegate = del; }

    internal virtual void Input(POINTER_INFO.INPUT_EVENT evt)
    {
        POINTER_INFO ptr = new POINTER_INFO { evt = evt };
        if (inputDelegate != null) inputDelegate(ref ptr);
        OnInput(evt);
    }
    protected virtual void OnInput(POINTER_INFO.INPUT_EVENT evt) { if (evt == POINTER_INFO.INPUT_EVENT.TAP && changeDelegate != null) changeDelegate(this); }
}

public class UIButton : AutoSpriteControlBase
{
    public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

    public static int index_static_evvetia;
    public int index_evvetia;
    public string type_evvetia;

    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvoke = "";
    public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
    public float delay;
    public AudioSource soundOnClick;
    public EZTransitionList[] Transitions = {
        new EZTransitionList(3), new EZTransitionList(2), new EZTransitionList(2), new EZTransitionList(3) };

    void Awake() { foreach (EZTransitionList l in Transitions) foreach (EZTransition t in l.list) t.MainSubject = gameObject; }

    protected override void OnInput(POINTER_INFO.INPUT_EVENT evt)
    {
        if (evt == POINTER_INFO.INPUT_EVENT.PRESS) Transitions[(int)CONTROL_STATE.ACTIVE].list[0].Start();
        if (evt == POINTER_INFO.INPUT_EVENT.RELEASE) Transitions[(int)CONTROL_STATE.NORMAL].list[1].Start();
        if (evt != whenToInvoke) return;
        index_static_evvetia = index_evvetia;
        if (soundOnClick != null && UIManager.instance.audioEnable) soundOnClick.Play();
        if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke))
        {
            MonoBehaviour script = scriptWithMethodToInvoke;
            string method = methodToInvoke;
            if (delay > 0) UIManager.After(delay, () => { if (script) script.SendMessage(method, SendMessageOptions.DontRequireReceiver); });
            else script.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
        if (changeDelegate != null) changeDelegate(this);
    }
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
    public int StateNum { get; private set; }
    public void SetToggleState(int s) { StateNum = s; SetFrame(0, s); }
}

public class UIProgressBar : AutoSpriteControlBase
{
    float value;
    public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UISlider : AutoSpriteControlBase
{
    float value;
    public float Value { get { return value; } set { this.value = Mathf.Clamp01(value); } }
    public void UpdateCamera() { }
    // The player drags the knob to a value.
    internal void Drag(float to) { Value = to; if (changeDelegate != null) changeDelegate(this); }
    protected override void OnInput(POINTER_INFO.INPUT_EVENT evt) { }
}

public class UIListItemContainer : MonoBehaviour, IUIListObject
{
    public int index_evvetia;
}

public class UIScrollList : MonoBehaviour
{
    readonly List<IUIListObject> items = new List<IUIListObject>();
    public float itemSpacing;
    public UISlider slider;

    public int Count { get { return items.Count; } }
    public IUIListObject GetItem(int index) { return index >= 0 && index < items.Count ? items[index] : null; }
    public IUIListObject CreateItem(GameObject prefab) { return CreateItemEvvetia(prefab, items.Count); }
    // Clones the prefab into the list at that position.
    public IUIListObject CreateItemEvvetia(GameObject prefab, int position)
    {
        GameObject go = (GameObject)Instantiate(prefab);
        go.transform.parent = transform;
        IUIListObject item = go.GetComponent<UIListItemContainer>();
        items.Insert(Mathf.Clamp(position, 0, items.Count), item);
        go.SetActiveRecursively(true);
        PositionItems();
        return item;
    }
    public void RemoveItem(IUIListObject item, bool doNotDestroy)
    {
        items.Remove(item);
        if (!doNotDestroy && item != null && item.gameObject) Destroy(item.gameObject);
        PositionItems();
    }
    public void RemoveItem(int index, bool doNotDestroy) { RemoveItem(GetItem(index), doNotDestroy); }
    public void ClearList(bool destroy)
    {
        foreach (IUIListObject item in items.ToArray()) RemoveItem(item, !destroy);
    }
    // Lays the items out top to bottom, itemSpacing apart.
    public void PositionItems()
    {
        float y = 0;
        foreach (IUIListObject item in items)
        {
            if (item == null || !item.gameObject) continue;
            item.transform.localPosition = new Vector3(0, y, 0);
            y -= itemSpacing + 1f;
        }
    }
    public void RepositionItems() { PositionItems(); }
    public void UpdateCamera() { }
}

// ---- transitions and animations (unscaled time) -------------------------------------------------------------------

[Serializable]
public class AnimParams
{
    public float duration, delay;
    public EZAnimation.ANIM_MODE mode;
    public EZAnimation.EASING_TYPE easing;
    public Vector3 vec, vec2;
}

[Serializable]
public class EZTransition
{
    public delegate void OnTransitionEndDelegate(EZTransition transition);
    readonly List<KeyValuePair<EZAnimation.ANIM_TYPE, AnimParams>> elements = new List<KeyValuePair<EZAnimation.ANIM_TYPE, AnimParams>>();
    OnTransitionEndDelegate endDelegate;
    public GameObject MainSubject;

    public AnimParams AddElement(EZAnimation.ANIM_TYPE type)
    {
        AnimParams p = new AnimParams();
        elements.Add(new KeyValuePair<EZAnimation.ANIM_TYPE, AnimParams>(type, p));
        return p;
    }
    public void AddTransitionEndDelegate(OnTransitionEndDelegate del) { endDelegate += del; }

    // Plays the elements; their end state and the end delegates come when the longest is over.
    public void Start()
    {
        float length = elements.Count == 0 ? 0 : elements.Max(e => e.Value.duration + e.Value.delay);
        UIManager.After(length, () =>
        {
            if (!MainSubject) return;
            foreach (KeyValuePair<EZAnimation.ANIM_TYPE, AnimParams> e in elements)
                if (e.Key == EZAnimation.ANIM_TYPE.Scale)
                    MainSubject.transform.localScale = e.Value.mode == EZAnimation.ANIM_MODE.By
                        ? Vector3.Scale(MainSubject.transform.localScale, e.Value.vec2) : e.Value.vec;
            if (endDelegate != null) endDelegate(this);
        });
    }
}

[Serializable]
public class EZTransitionList
{
    public EZTransition[] list;
    public EZTransitionList(int count)
    {
        list = new EZTransition[count];
        for (int i = 0; i < count; i++) list[i] = new EZTransition();
    }
}

public class EZAnimation
{
    public enum ANIM_MODE { FromTo, To, By }
    public enum ANIM_TYPE { AnimClip, FadeSprite, FadeMaterial, FadeText, Translate, PunchPosition, Crash, SmoothCrash, Shake, Scale, PunchScale, Rotate, PunchRotation, ShakeRotation, SmoothPunch }
    public enum EASING_TYPE { Default = -1, Linear, QuadraticIn, QuadraticOut }
    public delegate void CompletionDelegate(EZAnimation anim);
    public delegate float Interpolator(float time, float start, float delta, float duration);

    public GameObject subject;
    public bool running { get; protected set; }

    public static float expOut(float t, float b, float c, float d) { return t >= d ? b + c : c * (1 - Mathf.Pow(2, -10 * t / d)) + b; }
    public static float expIn(float t, float b, float c, float d) { return t <= 0 ? b : c * Mathf.Pow(2, 10 * (t / d - 1)) + b; }
    public static float linear(float t, float b, float c, float d) { return c * t / d + b; }
}

// Moves a GameObject's localPosition over unscaled time, then calls the end delegate.
public class AnimatePosition : EZAnimation
{
    public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
    {
        AnimatePosition anim = new AnimatePosition { subject = sub, running = true };
        Vector3 from = mode == ANIM_MODE.To ? sub.transform.localPosition : begin;
        Vector3 to = mode == ANIM_MODE.By ? from + dest : dest;
        if (mode != ANIM_MODE.To) sub.transform.localPosition = begin;
        if (interp == null) interp = linear;
        float startTime = Time.realtimeSinceStartup + delay;
        UIManager.After(delay, () => { if (startDel != null) startDel(anim); });
        Action step = null;
        step = () =>
        {
            if (!sub) return;
            float t = Mathf.Min(Time.realtimeSinceStartup - startTime, dur);
            float r = dur <= 0 ? 1 : interp(t, 0, 1, dur);
            sub.transform.localPosition = from + (to - from) * r;
            if (t < dur) { UIManager.After(0, step); return; }
            anim.running = false;
            if (del != null) del(anim);
        };
        UIManager.After(delay, step);
        return anim;
    }
}
