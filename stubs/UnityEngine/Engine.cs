// Stand-in for the Unity player's frame loop (the engine isn't here). UnityEngine.Engine is the host's and the tests' handle:
// AddScene fills the scene table, Step runs frames, ApplicationPause/Quit raise those messages, Reset clears everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float FrameTime = 1f / 30f;
        public static bool HasQuit { get; private set; }
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static bool building;
        internal static int sceneIndex = -1;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(int index, bool additive)> loads = new List<(int, bool)>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly List<(int frame, Action answer)> later = new List<(int, Action)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static int fixedSteps;
        static float fixedAcc;
        static bool quiet;

        // Scene table: build index = order added; build creates what the scene holds.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        // Prefab table: what a Resources prefab holds (its scripts) beyond the blank placeholder.
        internal static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();
        public static void AddPrefab(string path, Action<GameObject> fill) => prefabs[path] = fill;
        // What kind of asset a Resources path without a data file here holds (an AudioClip, a Texture2D…), as Unity knows from its file.
        internal static readonly Dictionary<string, Type> assetTypes = new Dictionary<string, Type>();
        public static void AddAsset(string path, Type type) => assetTypes[path] = type;

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Frame(); }
        // A plug-in's native side (a store, a backend SDK) answers the game on a later frame, in that frame's Update.
        public static void Later(Action answer) => later.Add((Time.frameCount, answer));
        public static void ApplicationPause(bool paused) => SendAll("OnApplicationPause", paused);
        public static void ApplicationQuit()
        {
            if (HasQuit) return;
            HasQuit = true;
            SendAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }

        // For tests: destroys every object (without messages), forgets scenes, time, loaded assets, prefs cache and log.
        public static void Reset()
        {
            quiet = true;
            foreach (var g in live.ToList()) Kill(g);
            quiet = building = HasQuit = false;
            live.Clear(); routines.Clear(); doomed.Clear(); later.Clear(); scenes.Clear(); loads.Clear(); prefabs.Clear(); assetTypes.Clear();
            sceneIndex = -1; fixedSteps = 0; fixedAcc = 0; FrameTime = 1f / 30f;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0;
            Time.frameCount = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
            Resources.cache.Clear(); Input.Reset(); PlayerPrefs.store = new PlayerPrefs.Store(); Debug.Lines.Clear();
            Application.logCallback = null; Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        static void Frame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime; Time.realtimeSinceStartup += FrameTime;
            float dt = Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += dt; Time.timeSinceLevelLoad += dt;
            while (loads.Count > 0) { var l = loads[0]; loads.RemoveAt(0); Load(l.index, l.additive); }
            foreach (var c in Active().ToList())
                if (c.awoken && !c.started && On(c)) { c.started = true; Send(c, "Start"); }
            for (fixedAcc += dt; Time.fixedDeltaTime > 0 && fixedAcc >= Time.fixedDeltaTime; fixedAcc -= Time.fixedDeltaTime)
            {
                Time.deltaTime = Time.fixedDeltaTime; fixedSteps++;
                Each("FixedUpdate"); Physics.Simulate(Time.fixedDeltaTime); Resume(0);
            }
            Time.deltaTime = dt;
            Each("Update");
            foreach (var l in later.Where(l => l.frame < Time.frameCount).ToList())
            {
                later.Remove(l);
                try { l.answer(); } catch (Exception e) { Debug.LogException(e); }
            }
            Resume(1); Each("LateUpdate"); Each("OnGUI"); Resume(2);
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) { doomed.Remove(d); Kill(d.obj); }
        }

        static IEnumerable<Component> Active() => live.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
        static bool On(Component c) => !c.destroyed && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        static void Each(string message) { foreach (var c in Active().ToList()) if (c.started && On(c)) Send(c, message); }
        static void SendAll(string message, object arg) { foreach (var c in Active().ToList()) if (c.awoken && On(c)) Send(c, message, arg, true); }

        // Calls a message the way Unity does: by name on the runtime type, public or not, inherited too.
        internal static bool Send(Component c, string name, object arg = null, bool withArg = false)
        {
            var m = FindMessage(c.GetType(), name, withArg);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            return true;
        }
        internal static MethodInfo FindMessage(Type t, string name, bool withArg)
        {
            if (methods.TryGetValue((t, name, withArg), out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(Object); b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1)
                    .OrderBy(x => x.GetParameters().Length == (withArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
            return methods[(t, name, withArg)] = m;
        }

        internal static void Wake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Send(c, "Awake");
            if (On(c)) Send(c, "OnEnable");
        }
        // go's active-in-hierarchy state changed: wake or enable (on) / disable and stop coroutines (off) in its active subtree
        internal static void Activate(GameObject go, bool on)
        {
            if (building && on) return;
            foreach (var t in go.transform.Walk(true))
                foreach (var c in t.gameObject.components.ToList())
                {
                    if (c.destroyed) continue;
                    if (on) { if (!c.awoken) Wake(c); else if (On(c)) Send(c, "OnEnable"); }
                    else if (c.awoken)
                    {
                        if (!(c is Behaviour b) || b.enabled) Send(c, "OnDisable");
                        foreach (var r in routines.Where(r => r.owner == (object)c).ToList()) EndRoutine(r);
                    }
                }
        }

        internal static void QueueDestroy(Object o, float at) => doomed.Add((o, at));
        internal static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var t in go.transform.children.ToList()) Kill(t.gameObject);
                bool act = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) End(c, act);
                go.transform.Detach();
                live.Remove(go);
                go.destroyed = true;
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c) { End(c, c.go.activeInHierarchy); c.go.components.Remove(c); }
            else o.destroyed = true;
        }
        static void End(Component c, bool act)
        {
            if (c.awoken && !quiet)
            {
                if (act && (!(c is Behaviour b) || b.enabled)) Send(c, "OnDisable");
                Send(c, "OnDestroy");
            }
            foreach (var r in routines.Where(r => r.owner == (object)c).ToList()) EndRoutine(r);
            c.destroyed = true;
        }

        internal static void Advance(Coroutine c)
        {
            while (!c.done && c.stack.Count > 0)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); break; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator n) { c.stack.Push(n); continue; }
                c.wait = y; c.frame = Time.frameCount; c.fixedStep = fixedSteps;
                c.until = y is WaitForSeconds w ? Time.time + w.seconds : y is WaitForSecondsRealtime r ? Time.realtimeSinceStartup + r.seconds : 0;
                return;
            }
            EndRoutine(c);
        }
        internal static void EndRoutine(Coroutine c) { c.done = true; routines.Remove(c); }
        static void Resume(int phase)
        {
            foreach (var c in routines.ToList())
            {
                if (c.done) continue;
                bool ready;
                switch (c.wait)
                {
                    case WaitForFixedUpdate _: ready = phase == 0 && fixedSteps > c.fixedStep; break;
                    case WaitForEndOfFrame _: ready = phase == 2; break;
                    case WaitForSeconds _: ready = phase == 1 && Time.time >= c.until; break;
                    case WaitForSecondsRealtime _: ready = phase == 1 && Time.realtimeSinceStartup >= c.until; break;
                    case Coroutine o: ready = phase == 1 && o.done; break;
                    case AsyncOperation a: ready = phase == 1 && a.isDone; break;
                    default: ready = phase == 1 && Time.frameCount > c.frame; break;
                }
                if (ready) Advance(c);
            }
        }

        internal static void LoadLevel(string name, int index, bool additive)
        {
            if (name != null) index = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (index >= 0 && index < scenes.Count) loads.Add((index, additive));
            else Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
        }
        static void Load(int index, bool additive)
        {
            if (!additive)
            {
                foreach (var g in live.Where(g => g.transform.parent is null && !g.keep).ToList()) Kill(g);
                Time.timeSinceLevelLoad = 0;
            }
            sceneIndex = index;
            building = true;
            try { scenes[index].build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = false; }
            foreach (var g in live.ToList())
                foreach (var c in g.components.ToList())
                    if (!c.awoken && !c.destroyed && g.activeInHierarchy) Wake(c);
        }
    }
}
