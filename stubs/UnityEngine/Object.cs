// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool _destroyed;

        public virtual string name { get => _name; set => _name = value; }

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o) => o is null || o._destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && _destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
            => Cloner.Instantiate(original, position, rotation);

        // Takes effect at the end of the current frame (with the object's children).
        public static void Destroy(Object obj) => EngineHost.QueueDestroy(obj);

        // Components of type T on active in-scene objects, in creation order (used by the player's "show").
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var list = new List<T>();
            foreach (var g in EngineHost.objects)
                if (g.ActiveInScene)
                    foreach (var c in g.components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For an object under a parent this stub marks its root without a word, unlike Unity,
            // which warns that DontDestroyOnLoad works only on root objects.
            if (!IsNull(go)) go.transform.root.gameObject._dontDestroy = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool _active = true, _prefab, _dontDestroy;

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            // Every object's transform is a RectTransform, so UI Graphic.rectTransform works on any object.
            transform = new RectTransform();
            transform._go = this;
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform._parent == null || transform._parent.gameObject.activeInHierarchy);
        // In the scene: not destroyed and not part of a prefab (a prefab is a hierarchy kept out of the scene).
        internal bool InScene => !_destroyed && !transform.root.gameObject._prefab;
        // What Find, Update and physics see: active and in the scene.
        internal bool ActiveInScene => activeInHierarchy && InScene;

        public void SetActive(bool value)
        {
            if (_active == value) return;
            _active = value;
            if (value) EngineHost.EnterScene(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            AddInternal(c);
            if (c is MonoBehaviour b) EngineHost.TryAwake(b);
            return c;
        }
        internal void AddInternal(Component c)
        {
            c._go = this;
            components.Add(c);
            EngineHost.Register(c);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        // Active in-scene objects only; the first created wins.
        public static GameObject Find(string name)
        {
            // The name is compared whole here, unlike Unity, which walks a name containing '/' as
            // a path down the hierarchy.
            foreach (var g in EngineHost.objects)
                if (g.name == name && g.ActiveInScene) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that was never declared gives an empty array in this stub, unlike Unity, which
            // throws for an undefined tag.
            var list = new List<GameObject>();
            foreach (var g in EngineHost.objects)
                if (g.tag == tag && g.ActiveInScene) list.Add(g);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject _go;
        internal bool _awoken, _started;  // lifecycle state, never copied by Instantiate

        public GameObject gameObject => _go;
        public Transform transform => _go.transform;
        public string tag { get => _go.tag; set => _go.tag = value; }
        public override string name { get => _go.name; set => _go.name = value; }
        public T GetComponent<T>() => _go.GetComponent<T>();
        public T[] GetComponents<T>() => _go.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    // Messages (Awake, Start, Update, OnCollisionEnter) are instance methods of any visibility, found by reflection.
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] ScriptInfo _info;
        internal ScriptInfo Info => _info ??= ScriptInfo.Get(GetType());
    }

    internal sealed class ScriptInfo
    {
        public MethodInfo Awake, Start, Update, OnCollisionEnter;
        static readonly Dictionary<Type, ScriptInfo> cache = new Dictionary<Type, ScriptInfo>();

        public static ScriptInfo Get(Type t)
        {
            if (cache.TryGetValue(t, out var info)) return info;
            info = new ScriptInfo
            {
                Awake = Find(t, "Awake", false),
                Start = Find(t, "Start", false),
                Update = Find(t, "Update", false),
                OnCollisionEnter = Find(t, "OnCollisionEnter", true),
            };
            cache[t] = info;
            return info;
        }

        static MethodInfo Find(Type t, string name, bool collisionArg)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                foreach (var m in k.GetMethods(flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    var ps = m.GetParameters();
                    // Unlike Unity, which also calls OnCollisionEnter when it is declared with no
                    // parameter, this stub finds it only with one Collision parameter. A Start
                    // declared as IEnumerator is found, but its body never runs, because the
                    // iterator that Call gets back is dropped; Unity runs it as a coroutine.
                    if (collisionArg ? ps.Length == 1 && ps[0].ParameterType == typeof(Collision) : ps.Length == 0) return m;
                }
            return null;
        }
    }
}
