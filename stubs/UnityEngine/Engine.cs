/*
 * Stand-in for the Unity engine's player loop, driven by the host: scenes built by functions the
 * host registers, the lifecycle calls made by reflection (Awake, OnEnable, Start, Update, OnDisable,
 * OnDestroy), coroutines, Invoke timers, tweens and deferred destroys, at a fixed game time step.
 * Nothing renders. What the stand-ins report (ads, share, URLs, analytics, quit) goes to Reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> timers = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static LoadSceneMode pendingMode;
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        public const float FrameTime = 1f / 60f;
        public static int frameCount { get; private set; }
        public static readonly List<string> Reports = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static event Action<string> Reported;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        // Clears every object, stored value, clock and record, as a fresh start of the player.
        public static void Reset()
        {
            foreach (var go in objects) go.destroyed = true;
            foreach (var c in objects.SelectMany(g => g.components)) c.destroyed = true;
            objects.Clear(); destroyQueue.Clear(); routines.Clear(); timers.Clear(); loading.Clear();
            lock (posted) posted.Clear();
            DG.Tweening.TweenRunner.tweens.Clear();
            Reports.Clear(); Errors.Clear();
            PlayerPrefs.DeleteAll();
            Input.Clear();
            activeScene = ""; pendingScene = null; frameCount = 0;
            AndroidDevice.Reset();
        }

        // As the player starts: the BeforeSceneLoad methods run, then the first scene loads.
        public static void Start(string firstScene)
        {
            activeScene = firstScene;
            pendingScene = firstScene;
            pendingMode = LoadSceneMode.Single;
            foreach (var asm in new[] { typeof(Engine).Assembly, Assembly.Load("Assembly-CSharp") })
                foreach (var type in asm.GetTypes())
                    foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null)
                            m.Invoke(null, null);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.CeilToInt(seconds / FrameTime); i++) Frame();
        }

        public static void Frame()
        {
            LoadScenes();
            lock (posted)
                while (posted.Count > 0) Safe(posted.Dequeue());
            foreach (var mb in Behaviours().Where(b => !b.started).ToList())
                if (mb.isActiveAndEnabled && !mb.started && !Destroying(mb.gameObject)) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in Behaviours().Where(b => b.started).ToList())
                if (mb.isActiveAndEnabled) Call(mb, "Update");
            StepRoutines();
            foreach (var t in timers.Where(t => t.at <= Time.time).ToList())
            {
                timers.Remove(t);
                if (t.owner) Invoke(t.owner, FindMethod(t.owner.GetType(), t.method), null);
            }
            DG.Tweening.TweenRunner.Step(FrameTime);
            DestroyQueued();
            frameCount++;
            Input.Clear();
        }

        static bool Destroying(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (destroyQueue.Contains(t.gameObject)) return true;
            return false;
        }

        // As the engine deserializes a script, its serialized arrays, lists and strings are never null.
        internal static void InitFields(Component c)
        {
            if (c.GetType().Assembly == typeof(Engine).Assembly) return;
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) != null || f.IsInitOnly || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                }
        }

        // Work handed to the main thread from other threads; it runs at the start of the next frame.
        internal static void Post(Action action) { lock (posted) posted.Enqueue(action); }

        public static void Report(string line)
        {
            lock (Reports) Reports.Add(line);
            Reported?.Invoke(line);
        }

        // The scenes' root objects, for the host to look at.
        public static IEnumerable<GameObject> Roots() { return SceneObjects().Where(g => g.transform.parent == null); }

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.InScene).ToList(); }
        static IEnumerable<MonoBehaviour> Behaviours() { return SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()); }

        static void LoadScenes()
        {
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name, pendingMode);
            }
            foreach (var op in loading.Where(o => o.allowSceneActivation).ToList())
            {
                loading.Remove(op);
                Load(op.sceneName, op.mode);
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (!scenes.ContainsKey(name)) throw new InvalidOperationException("Scene '" + name + "' is not registered");
            if (mode == LoadSceneMode.Single)
            {
                loading.Clear();
                foreach (var root in SceneObjects().Where(g => g.transform.parent == null && !g.keep))
                    DestroyNow(root);
                activeScene = name;
            }
            scenes[name]();
        }

        // Awake and OnEnable for an object that has just become active, then its children.
        internal static void Activate(GameObject go)
        {
            if (!go.InScene || !go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                if (go.activeInHierarchy && mb.owner == go) Wake(mb);
            foreach (Transform child in go.transform)
                if (go.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && mb.owner != null && mb.owner.activeInHierarchy) Call(mb, "OnEnable");
        }

        static void Deactivate(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                StopRoutines(mb, r => true);
                if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            if (!go.InScene || wasActive == go.activeInHierarchy) return;
            if (wasActive) Deactivate(go); else Activate(go);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.awoken || !mb.owner.activeInHierarchy || !mb.owner.InScene) return;
            Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
        }

        static void DestroyQueued()
        {
            var queue = destroyQueue.ToList();
            destroyQueue.Clear();
            foreach (var o in queue)
            {
                if (o.destroyed) continue;
                if (o is GameObject go) DestroyNow(go);
                else DestroyComponent((Component)o);
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.activeInHierarchy && go.InScene) Deactivate(go);
            foreach (Transform child in go.transform) DestroyNow(child.gameObject);
            foreach (var c in go.components.ToList()) DestroyComponent(c, false);
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c, bool disable = true)
        {
            if (c is MonoBehaviour mb)
            {
                StopRoutines(mb, r => true);
                if (disable && mb.awoken && mb.isActiveAndEnabled) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.owner?.components.Remove(c);
            c.destroyed = true;
        }

        // The lifecycle methods the scripts declare, public or not, the most derived one first.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name), out var found)) return found;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                return methods[(type, name)] = found;
            }
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Invoke(mb, m, null);
        }

        // A script's exception is logged and the frame goes on, as in the engine.
        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogError(e.InnerException); return null; }
        }

        internal static void Safe(Action action)
        {
            try { action(); }
            catch (Exception e) { LogError(e); }
        }

        static void LogError(Exception e)
        {
            lock (Errors) Errors.Add(e.ToString());
            Debug.LogError(e);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = owner, methodName = methodName, routine = routine };
            if (routine == null || !owner.isActiveAndEnabled) return c;
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            routines.RemoveAll(r => r.owner == (object)owner && match(r));
        }

        static void StepRoutines()
        {
            foreach (var c in routines.ToList())
            {
                if (!routines.Contains(c)) continue;
                if (!c.owner) { routines.Remove(c); continue; }
                if (Time.time >= c.resumeAt && c.frame != frameCount) Advance(c);
            }
        }

        // Runs a coroutine to its next yield: null or a number waits one frame, WaitForSeconds game time.
        static void Advance(Coroutine c)
        {
            bool more;
            c.frame = frameCount;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogError(e); more = false; }
            if (!more) { routines.Remove(c); return; }
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float delay)
        {
            timers.Add((owner, method, Time.time + delay));
        }

        // Serialized fields of a script (public or [SerializeField]); every field of an engine
        // component. Delegates, events and dictionaries are not serialized.
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && !engineType) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)
                        || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>)) continue;
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(MapValue(item, map));
                return copy;
            }
            return value;
        }

        // Marks a hierarchy the host built as an asset: it lives outside any scene, gets no
        // lifecycle calls and is only used to Instantiate from.
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            return go;
        }
    }
}
