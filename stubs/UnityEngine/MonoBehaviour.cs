// Stand-in for Unity's MonoBehaviour and coroutines: messages are found by name (private ones too),
// as Unity does, and run by the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForFixedUpdate : YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly string methodName;
        internal float resumeTime = -1;
        internal object waitingOn;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        // Runs the routine until its next yield; false when it has ended.
        internal void Step()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) resumeTime = Time.time + ((WaitForSeconds)y).seconds;
                else if (y is Coroutine || y is AsyncOperation) waitingOn = y;
                return;
            }
            done = true;
        }

        internal bool Ready
        {
            get
            {
                if (resumeTime >= 0) { if (Time.time < resumeTime) return false; resumeTime = -1; }
                if (waitingOn is Coroutine && !((Coroutine)waitingOn).done) return false;
                if (waitingOn is AsyncOperation && !((AsyncOperation)waitingOn).isDone) return false;
                waitingOn = null;
                return true;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<KeyValuePair<string, float[]>> invokes = new List<KeyValuePair<string, float[]>>();


        // Called when the GameObject becomes active (or the component is added to an active one).
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Invoke(this, "Awake", null);
            }
            if (enabled && gameObject.activeSelf && !destroyed) Engine.Invoke(this, "OnEnable", null);
            if (!Engine.Behaviours.Contains(this)) Engine.Behaviours.Add(this);
        }

        internal void Deactivate(bool destroying = false)
        {
            bool wasLive = awoken && gameObject != null && gameObject.activeSelf;
            if (wasLive && enabled) Engine.Invoke(this, "OnDisable", null);
            StopAllCoroutines();
            if (destroying)
            {
                CancelInvoke();
                if (awoken) Engine.Invoke(this, "OnDestroy", null);
                Engine.Behaviours.Remove(this);
            }
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
        internal Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine(this, routine, methodName);
            if (!gameObject.activeSelf || destroyed) return c;
            coroutines.Add(c);
            Engine.Step(c);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = Engine.Call(this, methodName, value) as IEnumerator;
            if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine(routine, methodName);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines.Where(c => c.methodName == methodName).ToArray()) { c.done = true; coroutines.Remove(c); }
        }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.Where(c => c.stack.Contains(routine)).ToArray()) { c.done = true; coroutines.Remove(c); }
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
            coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float[]>(methodName, new[] { Time.time + time, -1f })); }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.Key == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
