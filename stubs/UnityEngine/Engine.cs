// Stand-in for the Unity player's frame loop, scene loading, Time, Debug and Application.
// The host (the start, the tests) calls Engine.Reset, registers scene builders and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Animation> Animations = new List<Animation>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly List<Action> endOfFrame = new List<Action>();
        static readonly List<Action> nextFrame = new List<Action>();
        // Runs when the engine is reset (the stand-ins of the device drop their state).
        public static event Action Resetting;

        // Scene builders by scene name, in build order (the index is Application.loadedLevel).
        public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
        public static bool QuitRequested;

        // A fresh engine: no objects, time at zero, the save folder kept.
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToArray()) go.DestroyNow();
            Objects.Clear(); Behaviours.Clear(); pendingDestroy.Clear(); endOfFrame.Clear(); nextFrame.Clear(); Scenes.Clear();
            if (Resetting != null) Resetting();
            Time.Reset();
            Random.seed = 0;
            Application.loadedLevelName = ""; Application.loadedLevel = 0;
            QuitRequested = false;
            PlayerPrefs.Reload();
            Physics.Reset();
            Input.Reset();
            Animations.Clear();
        }

        public static void RunSeconds(float seconds) { RunFrames(Mathf.CeilToInt(seconds / FrameTime - 1e-3f)); }
        public static void RunFrames(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }

        public static void Frame()
        {
            Time.Advance();
            foreach (Action a in nextFrame.ToArray()) { nextFrame.Remove(a); a(); }
            foreach (MonoBehaviour mb in Live())
                if (!mb.started) { mb.started = true; StartBehaviour(mb); }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Live()) if (mb.started) Invoke(mb, "FixedUpdate", null);
                Physics.Step();
            }
            foreach (MonoBehaviour mb in Live()) if (mb.started) Invoke(mb, "Update", null);
            foreach (MonoBehaviour mb in Behaviours.ToArray())
            {
                if (!mb || !mb.gameObject.activeSelf) continue;
                RunInvokes(mb);
                foreach (Coroutine c in mb.coroutines.ToArray())
                    if (!c.done && c.Ready) Step(c);
                mb.coroutines.RemoveAll(c => c.done);
            }
            foreach (Animation a in Animations.ToArray()) if (a) a.Tick(Time.deltaTime); else Animations.Remove(a);
            foreach (MonoBehaviour mb in Live()) if (mb.started) Invoke(mb, "LateUpdate", null);
            foreach (Action a in endOfFrame.ToArray()) { endOfFrame.Remove(a); a(); }
            foreach (KeyValuePair<Object, float> d in pendingDestroy.ToArray())
                if (d.Value <= Time.time) { pendingDestroy.Remove(d); if (d.Key) d.Key.DestroyNow(); }
        }

        // The device pauses or resumes the application (OnApplicationPause on every live behaviour).
        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour mb in Live().ToArray()) Invoke(mb, "OnApplicationPause", pause);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Behaviours.ToArray().Where(mb => mb && mb.enabled && mb.gameObject.activeSelf && !mb.destroyed);
        }

        static void StartBehaviour(MonoBehaviour mb)
        {
            object r = Call(mb, "Start", null, out bool found);
            if (found && r is IEnumerator) mb.StartCoroutine((IEnumerator)r, "Start");
        }

        static void RunInvokes(MonoBehaviour mb)
        {
            foreach (KeyValuePair<string, float[]> inv in mb.invokes.ToArray())
            {
                if (inv.Value[0] > Time.time || !mb.invokes.Contains(inv)) continue;
                mb.invokes.Remove(inv);
                Invoke(mb, inv.Key, null);
            }
        }

        internal static void Step(Coroutine c)
        {
            try { c.Step(); }
            catch (Exception e) { c.done = true; LogException(e); }
        }

        internal static void AtEndOfFrame(Action a) { endOfFrame.Add(a); }

        // A message from the native side reaches its GameObject at the start of the next frame, as in Unity.
        public static void SendMessageNextFrame(string objectName, string methodName, string text)
        {
            nextFrame.Add(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go) go.SendMessage(methodName, text);
                else Debug.LogError("UnitySendMessage: no GameObject " + objectName);
            });
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        // Calls a message by name on a component (public or private, declared on any base class).
        internal static bool Invoke(Component target, string name, object arg)
        {
            Call(target, name, arg, out bool found);
            return found;
        }
        internal static object Call(Component target, string name, object arg)
        {
            return Call(target, name, arg, out bool found);
        }
        static object Call(Component target, string name, object arg, out bool found)
        {
            MethodInfo m = FindMethod(target.GetType(), name, arg);
            found = m != null;
            if (m == null) return null;
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (ArgumentException e) { LogException(e); }
            return null;
        }
        static MethodInfo FindMethod(Type type, string name, object arg)
        {
            string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().Name);
            if (methods.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo[] candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).ToArray();
                found = candidates.FirstOrDefault(mi => mi.GetParameters().Length == 1 && arg != null && mi.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
                    ?? candidates.FirstOrDefault(mi => mi.GetParameters().Length == 0)
                    ?? candidates.FirstOrDefault(mi => arg == null && !mi.GetParameters()[0].ParameterType.IsValueType);
            }
            methods[key] = found;
            return found;
        }

        static string lastException;
        // An exception is logged as Unity does; the same one again and again (each frame) is logged once.
        internal static void LogException(Exception e)
        {
            string key = e.GetType().Name + e.Message + (e.StackTrace ?? "").Split('\n').FirstOrDefault();
            if (key == lastException) return;
            lastException = key;
            string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at.Trim());
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false)).FirstOrDefault(x => x != null);
            return types[name] = t;
        }

        // Instantiate: clones a GameObject tree (or a component's) with its components; references
        // inside the clone point at the clone.
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParentKeepLocal(null);
            if (position.HasValue) { copy.transform.localPosition = position.Value; copy.transform.localRotation = rotation.Value; }
            else { copy.transform.localPosition = source.transform.position; copy.transform.localRotation = source.transform.rotation; }
            Activate(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag; copy.layer = source.layer;
            map[source] = copy; map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.SetParentKeepLocal(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)FormatterCreate(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.pendingActive = source.activeSelf || source.pendingActive;
            foreach (Transform child in source.transform.Children()) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object FormatterCreate(Type t) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.DeclaringType == typeof(Component)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map, f.DeclaringType.Namespace == "UnityEngine"));
                }
            if (to is MonoBehaviour)
            {
                MonoBehaviour mb = (MonoBehaviour)to;
                mb.awoken = mb.started = false;
                typeof(MonoBehaviour).GetField("coroutines", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mb, new List<Coroutine>());
                typeof(MonoBehaviour).GetField("invokes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mb, new List<KeyValuePair<string, float[]>>());
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map, bool engineField)
        {
            if (value is Object && map.TryGetValue((Object)value, out Object mapped)) return mapped;
            if (value is Array && !engineField)
            {
                Array a = (Array)((Array)value).Clone();
                for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, false), i);
                return a;
            }
            if (value is IList && value.GetType().IsGenericType && !engineField)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object o in (IList)value) copy.Add(Remap(o, map, false));
                return copy;
            }
            return value;
        }

        // A prefab: a tree kept out of the scene (not found, not updated) that Instantiate clones.
        public static T Prefab<T>(T root) where T : Object
        {
            GameObject go = root as GameObject ?? ((Component)(Object)root).gameObject;
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all) Objects.Remove(g);
            return root;
        }

        // Activates a tree built inactive, the children before their parents: every Awake of the tree runs before any Start.
        public static void Activate(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            Collect(root, all);
            all.Reverse();
            foreach (GameObject go in all)
                if (go.pendingActive) { go.pendingActive = false; go.SetActive(true); }
        }
        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform c in go.transform.Children()) Collect(c.gameObject, all);
        }

        // Scene loading: objects not kept by DontDestroyOnLoad go, the builder makes the new scene,
        // then OnLevelWasLoaded reaches every live behaviour (not for the first scene, as in Unity).
        public static void LoadScene(string name)
        {
            int index = Scenes.FindIndex(s => s.Key == name);
            if (index < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
            bool first = Application.loadedLevelName == "";
            foreach (GameObject go in Objects.ToArray())
                if (go && go.transform.parent == null && !go.keepOnLoad) go.DestroyNow();
            Application.loadedLevelName = name;
            Application.loadedLevel = index;
            Scenes[index].Value();
            if (!first) foreach (MonoBehaviour mb in Live().ToArray()) Invoke(mb, "OnLevelWasLoaded", index);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeScale = 1f;
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime = 0.02f;
        public static float fixedTime { get; internal set; }

        internal static void Reset()
        {
            deltaTime = time = realtimeSinceStartup = fixedTime = 0;
            frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f;
        }
        internal static void Advance()
        {
            frameCount++;
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
            realtimeSinceStartup += Engine.FrameTime;
        }
    }

    public static class Debug
    {
        public static Action<string> Sink = Console.WriteLine;
        public static void Log(object message) { Sink(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Log(message); }
        public static void LogWarning(object message, Object context) { Log(message); }
        public static void LogError(object message) { Log("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e) { Engine.LogException(e); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum SystemLanguage { English = 10, Japanese = 22, Korean = 23, Chinese = 6, Unknown = 42 }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isPlaying { get { return true; } }
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }
        public static int targetFrameRate = 60;

        // The folder of the run: set by the host before the first scene.
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "evvetia");

        public static void LoadLevel(string name) { Engine.AtEndOfFrame(() => Engine.LoadScene(name)); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.AtEndOfFrame(() => { Engine.LoadScene(name); op.isDone = true; });
            return op;
        }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
        // No renderer: the screenshot is noted, no file is written.
        public static void CaptureScreenshot(string fileName) { Debug.Log("Application.CaptureScreenshot " + fileName); }
    }
}
