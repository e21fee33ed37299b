// Stand-in for the Unity engine (not Unity's code): the host-facing loop that the Unity player would run
// (scenes, frames, object lifecycle), plus Time, Debug, Application and SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal const float FrameTime = 1f / 30f;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();           // creation order
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();  // add order
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        internal static readonly List<SphereCollider> colliders = new List<SphereCollider>();
        internal static readonly List<Terrain> terrains = new List<Terrain>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> updateBuffer = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> deferredAwake = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static string pendingLoad;
        static int builderDepth;
        static bool inFrame;

        public static string ActiveScene { get; private set; }
        public static bool QuitRequested { get; internal set; }
        // Exceptions thrown by script messages are logged to standard error and counted (Unity logs and goes on).
        public static int ScriptErrors { get; private set; }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        // Destroys every scene object not kept by DontDestroyOnLoad, then builds the named scene.
        // Awake of components added while the builder runs is deferred until it returns.
        public static void LoadScene(string name)
        {
            if (name == null || !scenes.TryGetValue(name, out var build))
                throw new ArgumentException("Scene '" + name + "' is not registered.");
            pendingLoad = null;
            foreach (var g in objects)
                if (!g._destroyed && g.transform._parent == null && !g._prefab && !g._dontDestroy) MarkDestroyed(g);
            foreach (var o in pendingDestroy) DestroyNow(o);
            pendingDestroy.Clear();
            Compact();
            ActiveScene = name;
            builderDepth++;
            try { build(); }
            finally { builderDepth--; }
            if (builderDepth == 0)
            {
                for (int i = 0; i < deferredAwake.Count; i++) TryAwake(deferredAwake[i]);
                deferredAwake.Clear();
            }
        }

        internal static void RequestLoad(string name)
        {
            if (name == null || !scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered.");
            if (inFrame) pendingLoad = name;
            else LoadScene(name);
        }

        // One frame: Start, the player's input (a button press, as the event system delivers it),
        // Update, physics, deferred destroys, then a requested scene load.
        public static void Frame(Action input = null)
        {
            inFrame = true;
            try
            {
                Time.deltaTime = FrameTime;
                bool progress = true;
                while (progress)
                {
                    progress = false;
                    for (int i = 0; i < unstarted.Count; i++)
                    {
                        var b = unstarted[i];
                        if (b._destroyed) { unstarted.RemoveAt(i--); continue; }
                        if (!b.enabled || !b.gameObject.ActiveInScene) continue;
                        unstarted.RemoveAt(i--);
                        if (!b._awoken) TryAwake(b);
                        b._started = true;
                        progress = true;
                        if (b.Info.Start != null) Call(b, b.Info.Start, null);
                    }
                }

                if (input != null)
                    try { input(); }
                    catch (Exception e) { ScriptErrors++; Console.Error.WriteLine(e); }

                updateBuffer.Clear();
                updateBuffer.AddRange(behaviours);
                foreach (var b in updateBuffer)
                {
                    if (!b._started || b._destroyed) continue;
                    var m = b.Info.Update;
                    if (m == null || !b.enabled || !b.gameObject.ActiveInScene) continue;
                    Call(b, m, null);
                }

                Physics.Step(FrameTime);

                foreach (var o in pendingDestroy) DestroyNow(o);
                if (pendingDestroy.Count > 0) { pendingDestroy.Clear(); Compact(); }
            }
            finally { inFrame = false; }

            if (pendingLoad != null) LoadScene(pendingLoad);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames; i++) Frame();
        }

        // A GameObject kept out of the scene: not found, never run, no physics, no Awake. Objects
        // parented under it belong to it too. Instantiate makes running copies.
        public static GameObject CreatePrefab(string name) => new GameObject(name) { _prefab = true };

        // For tests: forget every object (prefabs and DontDestroyOnLoad ones too) and all engine state.
        public static void Reset()
        {
            foreach (var g in objects) MarkDestroyed(g);
            objects.Clear(); behaviours.Clear(); bodies.Clear(); colliders.Clear(); terrains.Clear();
            unstarted.Clear(); updateBuffer.Clear(); deferredAwake.Clear(); pendingDestroy.Clear();
            pendingLoad = null;
            builderDepth = 0;
            inFrame = false;
            ActiveScene = null;
            QuitRequested = false;
            ScriptErrors = 0;
            Physics.Clear();
            PlayerPrefs.Unload();
            Time.deltaTime = FrameTime;
            RenderSettings.ResetDefaults();
        }

        internal static void Register(Component c)
        {
            switch (c)
            {
                case MonoBehaviour b: behaviours.Add(b); unstarted.Add(b); break;
                case Rigidbody r: bodies.Add(r); break;
                case SphereCollider s: colliders.Add(s); break;
                case Terrain t: terrains.Add(t); break;
            }
        }

        // Awake once, when the component is in the scene on an active object (deferred while a builder runs).
        internal static void TryAwake(MonoBehaviour b)
        {
            if (b._awoken || b._destroyed || !b.gameObject.ActiveInScene) return;
            if (builderDepth > 0) { deferredAwake.Add(b); return; }
            b._awoken = true;
            if (b.Info.Awake != null) Call(b, b.Info.Awake, null);
        }

        // Called when an object may have entered the scene or become active: wakes its hierarchy.
        internal static void EnterScene(GameObject g)
        {
            if (!g.ActiveInScene) return;
            var comps = g.components.ToArray();
            foreach (var c in comps) if (c is MonoBehaviour b) TryAwake(b);
            foreach (var child in g.transform._children.ToArray()) EnterScene(child.gameObject);
        }

        internal static void Call(MonoBehaviour b, MethodInfo m, object arg)
        {
            try
            {
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
            }
            catch (Exception e)
            {
                ScriptErrors++;
                Console.Error.WriteLine(b.GetType().Name + "." + m.Name + " on '" + b.gameObject.name + "': " + e);
            }
        }

        internal static void QueueDestroy(Object o)
        {
            if (o == null || o is Transform) return;
            if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o._destroyed) return;
            if (o is GameObject g)
            {
                g.transform._parent?._children.Remove(g.transform);
                MarkDestroyed(g);
            }
            else if (o is Component c)
            {
                c._destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o._destroyed = true;
        }

        static void MarkDestroyed(GameObject g)
        {
            g._destroyed = true;
            foreach (var c in g.components) c._destroyed = true;
            foreach (var child in g.transform._children) MarkDestroyed(child.gameObject);
        }

        static readonly Predicate<Object> isDestroyed = o => o._destroyed;
        static void Compact()
        {
            objects.RemoveAll(isDestroyed); behaviours.RemoveAll(isDestroyed); unstarted.RemoveAll(isDestroyed);
            bodies.RemoveAll(isDestroyed); colliders.RemoveAll(isDestroyed); terrains.RemoveAll(isDestroyed);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = EngineHost.FrameTime;
        // Physics steps once a frame here.
        public static float fixedDeltaTime => EngineHost.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message?.ToString() ?? "Null");
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, LinuxPlayer = 13 }
    public enum SystemLanguage { English = 10, Japanese = 22 }

    public static class Application
    {
        // Japanese when the OS language (CurrentUICulture, from LANG on Linux) is "ja", else English.
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static void Quit() => EngineHost.QuitRequested = true;
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Inside a frame the load happens at the end of the frame; outside one, at once.
        public static void LoadScene(string sceneName) => EngineHost.RequestLoad(sceneName);
    }
}
