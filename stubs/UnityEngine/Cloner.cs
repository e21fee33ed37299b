// Stand-in for the Unity engine (not Unity's code): Object.Instantiate, copying a GameObject hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which copies only serialized fields (public or marked [SerializeField]) and
    /// copies nested serializable classes and lists by value, this stub also copies private fields
    /// and shares with the original every reference that is not an Object or an Object array.
    /// </summary>
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // Copies the hierarchy with its components; component fields are copied shallowly, then every
        // reference into the original hierarchy is re-linked to the copy. The copy's root gets the given pose.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null) throw new ArgumentException("Instantiate: only GameObjects and Components can be copied.");

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = CopyTree(src, null, map, pairs);
            copy.name = src.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            copy.transform._lp = position;
            copy.transform._lr = rotation;
            EngineHost.EnterScene(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name) { tag = src.tag };
            g._active = src._active;
            map[src] = g;
            map[src.transform] = g.transform;
            var st = src.transform; var gt = g.transform;
            gt._lp = st._lp; gt._lr = st._lr; gt._ls = st._ls;
            ((RectTransform)gt).sizeDelta = ((RectTransform)st).sizeDelta;
            if (parent != null) { gt._parent = parent; parent._children.Add(gt); }
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                g.AddInternal(nc);
                map[c] = nc;
                pairs.Add((c, nc));
            }
            foreach (var child in st._children.ToArray()) CopyTree(child.gameObject, gt, map, pairs);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(from.GetType()))
            {
                object v = f.GetValue(from);
                if (v is Object o && map.TryGetValue(o, out var mapped)) v = mapped;
                else if (v is Object[] arr)
                {
                    var na = (Object[])arr.Clone();
                    for (int i = 0; i < na.Length; i++)
                        if (na[i] is Object e && map.TryGetValue(e, out var m)) na[i] = m;
                    v = na;
                }
                f.SetValue(to, v);
            }
        }

        // Instance fields (any visibility) from the script's type down to Behaviour; [NonSerialized] ones are skipped.
        static FieldInfo[] Fields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var fs)) return fs;
            var list = new List<FieldInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var k = t; k != null && k != typeof(Component); k = k.BaseType)
                foreach (var f in k.GetFields(flags))
#pragma warning disable SYSLIB0050 // the [NonSerialized] flag is exactly what marks engine-internal state here
                    if ((f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) == 0) list.Add(f);
#pragma warning restore SYSLIB0050
            return fieldCache[t] = list.ToArray();
        }
    }
}
