// Stand-in for Unity's legacy Animation, plain: a clip is a named timeline with a length and events that call a
// method by name with their argument when the time passes them. Nothing is posed; states advance after Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        // The argument the method takes: an enum or int parameter, a float, a string or an object.
        public object argument;
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
        public readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public void AddEvent(AnimationEvent e) { events.Add(e); events.Sort((a, b) => a.time.CompareTo(b.time)); }
    }

    public class AnimationState
    {
        internal Animation owner;
        public AnimationClip clip;
        public string name;
        public float time, speed = 1f, weight = 1f;
        public bool enabled;
        public WrapMode wrapMode;
        public float length { get { return clip.length; } }

        internal void Advance(float dt)
        {
            float from = time;
            time += dt * speed;
            WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode;
            foreach (AnimationEvent e in clip.events.ToArray())
                if (e.time > from && e.time <= time || (from == 0 && e.time == 0 && time > 0))
                    owner.gameObject.SendMessage(e.functionName, e.argument, SendMessageOptions.DontRequireReceiver);
            if (time < length || length <= 0) return;
            if (mode == WrapMode.Loop) time -= length * Mathf.Floor(time / length);
            else if (mode != WrapMode.ClampForever) { time = 0; enabled = false; }
            else time = length;
        }
    }

    // A MonoBehaviour here only so that the frame loop starts it (playAutomatically).
    public class Animation : MonoBehaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        readonly List<AnimationState> states = new List<AnimationState>();

        AnimationState State(AnimationClip c)
        {
            AnimationState s = states.FirstOrDefault(x => x.clip == c);
            if (s == null) states.Add(s = new AnimationState { owner = this, clip = c, name = c.name });
            return s;
        }
        public void AddClip(AnimationClip c, string name) { c.name = name; State(c); if (clip == null) clip = c; }
        public AnimationState this[string name] { get { if (clip != null) State(clip); return states.FirstOrDefault(s => s.name == name); } }
        public IEnumerator GetEnumerator() { if (clip != null) State(clip); return states.ToList().GetEnumerator(); }

        void Start() { if (playAutomatically && clip != null) Play(); }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string name)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            s.enabled = true;
            if (!Engine.Animations.Contains(this)) Engine.Animations.Add(this);
            return true;
        }
        public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
        public void Sample() { }
        public bool isPlaying { get { return states.Any(s => s.enabled); } }

        internal void Tick(float dt)
        {
            if (!enabled || !gameObject.activeSelf) return;
            foreach (AnimationState s in states.ToArray()) if (s.enabled) s.Advance(dt);
        }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
    }

    // A curve through its keys, straight between them.
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
        public int length { get { return keys.Length; } }
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }
}
