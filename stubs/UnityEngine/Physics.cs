// Stand-in for the Unity engine (not Unity's code): Rigidbody, SphereCollider, Collision, Terrain and a
// plain physics step (forces, gravity, drag, flat ground, sphere contacts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public float drag;
        public bool useGravity = true;
        [NonSerialized] internal Vector3 _force;     // accumulated since the last step
        [NonSerialized] internal bool _grounded;     // touched the ground in the last step

        public void AddForce(Vector3 force) => _force += force;
        public void AddForce(float x, float y, float z) => _force += new Vector3(x, y, z);
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;
        [NonSerialized] internal readonly int _id = ++nextId;
        static int nextId;
    }

    public class Collision
    {
        /// <summary>
        /// Only the other object is carried here, while Unity's Collision also gives contact
        /// points, relative velocity, the collider and the rigidbody.
        /// </summary>
        internal Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class TerrainData : Object
    {
        public Vector3 size = new Vector3(500f, 600f, 500f);
        // A blank flat placeholder: height 0 everywhere (x and z are normalized 0..1 coordinates).
        public float GetInterpolatedHeight(float x, float y) => 0f;
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();

        // The last Terrain whose object entered the scene and is still alive.
        public static Terrain activeTerrain
        {
            get
            {
                var list = EngineHost.terrains;
                for (int i = list.Count - 1; i >= 0; i--)
                    if (!list[i]._destroyed && list[i].gameObject.InScene) return list[i];
                return null;
            }
        }

        internal float HeightAt(Vector3 p)
        {
            Vector3 o = transform.position, s = terrainData.size;
            return o.y + terrainData.GetInterpolatedHeight(s.x == 0f ? 0f : (p.x - o.x) / s.x, s.z == 0f ? 0f : (p.z - o.z) / s.z);
        }
    }

    // Runs once a frame after the Updates, on in-scene active objects only.
    internal static class Physics
    {
        const float Gravity = -9.81f;
        static HashSet<long> contacts = new HashSet<long>(), previous = new HashSet<long>();
        static readonly List<(Component self, GameObject other)> events = new List<(Component, GameObject)>();
        static Vector3[] cPos = new Vector3[256];
        static float[] cRad = new float[256];
        static Rigidbody[] cBody = new Rigidbody[256];
        static SphereCollider[] cCol = new SphereCollider[256];

        internal static void Clear() { contacts.Clear(); previous.Clear(); events.Clear(); }

        /// <summary>
        /// dt is the frame's own time, while Unity steps physics at a fixed interval, separately
        /// from Update.
        /// </summary>
        internal static void Step(float dt)
        {
            events.Clear();
            Terrain ground = Terrain.activeTerrain;
            var bodies = EngineHost.bodies;
            for (int i = 0, n = bodies.Count; i < n; i++)
            {
                var rb = bodies[i];
                if (rb._destroyed || !rb.gameObject.ActiveInScene) continue;
                Vector3 v = rb.velocity + rb._force * (dt / rb.mass);
                rb._force = Vector3.zero;
                if (rb.useGravity) v.y += Gravity * dt;
                v *= Math.Max(0f, 1f - rb.drag * dt);
                Transform t = rb.transform;
                Vector3 p = t.position + v * dt;
                bool touching = false;
                if (ground != null)
                {
                    float h = ground.HeightAt(p);
                    // The body's pivot, not its collider, is held at the ground height. A ground
                    // event fires even for a body with no collider, which Unity would not do.
                    if (p.y <= h) { p.y = h; if (v.y < 0f) v.y = 0f; touching = true; }
                }
                rb.velocity = v;
                t.position = p;
                if (touching && !rb._grounded) events.Add((rb, ground.gameObject));
                rb._grounded = touching;
            }

            var cols = EngineHost.colliders;
            int count = cols.Count;
            if (cPos.Length < count)
            {
                int size = count * 2;
                Array.Resize(ref cPos, size); Array.Resize(ref cRad, size); Array.Resize(ref cBody, size); Array.Resize(ref cCol, size);
            }
            int m = 0;
            for (int i = 0; i < count; i++)
            {
                var c = cols[i];
                var g = c.gameObject;
                if (c._destroyed || !g.ActiveInScene) continue;
                Transform t = c.transform;
                Vector3 s = t.lossyScale;
                cPos[m] = t.position + t.rotation * Vector3.Scale(s, c.center);
                cRad[m] = c.radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                cBody[m] = AttachedBody(t);
                cCol[m] = c;
                m++;
            }

            (previous, contacts) = (contacts, previous);
            contacts.Clear();
            for (int i = 0; i < m; i++)
                for (int j = i + 1; j < m; j++)
                {
                    Rigidbody bi = cBody[i], bj = cBody[j];
                    if ((bi == null && bj == null) || ReferenceEquals(bi, bj)) continue;
                    Vector3 d = cPos[j] - cPos[i];
                    float r = cRad[i] + cRad[j];
                    float distSq = d.sqrMagnitude;
                    if (distSq >= r * r) continue;
                    Transform ti = cCol[i].transform, tj = cCol[j].transform;
                    if (IsAncestorOrSelf(ti, tj) || IsAncestorOrSelf(tj, ti)) continue;
                    int a = cCol[i]._id, b = cCol[j]._id;
                    long key = a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a;
                    contacts.Add(key);
                    // Overlaps are undone by moving the bodies only, and their velocities are left
                    // as they were, unlike Unity's solver, which also changes them.
                    PushApart(bi, bj, d, r - (float)Math.Sqrt(distSq));
                    if (!previous.Contains(key))
                    {
                        events.Add((cCol[i], tj.gameObject));
                        events.Add((cCol[j], ti.gameObject));
                    }
                }
            Array.Clear(cBody, 0, m);
            Array.Clear(cCol, 0, m);

            for (int i = 0; i < events.Count; i++)
            {
                var (self, other) = events[i];
                var collision = new Collision(other);
                Send(self.gameObject, collision);
                var body = self as Rigidbody ?? AttachedBody(self.transform);
                if (body != null && !ReferenceEquals(body.gameObject, self.gameObject)) Send(body.gameObject, collision);
            }
            events.Clear();
        }

        // Pushes the pair apart along the centre line (in x/z when they are side by side), split between the bodies.
        static void PushApart(Rigidbody bi, Rigidbody bj, Vector3 d, float depth)
        {
            Vector3 n;
            float xz = d.x * d.x + d.z * d.z;
            if (xz > 1e-8f) n = new Vector3(d.x, 0f, d.z) / (float)Math.Sqrt(xz);
            else if (d.sqrMagnitude > 1e-12f) n = d.normalized;
            else n = Vector3.right;
            float share = bi != null && bj != null ? depth * 0.5f : depth;
            if (bi != null) bi.transform.position -= n * share;
            if (bj != null) bj.transform.position += n * share;
        }

        static Rigidbody AttachedBody(Transform t)
        {
            for (; t != null; t = t._parent)
            {
                var rb = t.gameObject.GetComponent<Rigidbody>();
                if (rb != null) return rb;
            }
            return null;
        }

        static bool IsAncestorOrSelf(Transform a, Transform b)
        {
            for (; b != null; b = b._parent) if (ReferenceEquals(a, b)) return true;
            return false;
        }

        static void Send(GameObject g, Collision collision)
        {
            // Only OnCollisionEnter is delivered. Unity also sends OnCollisionStay and
            // OnCollisionExit.
            if (g._destroyed) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb._destroyed && mb.Info.OnCollisionEnter is { } m)
                    EngineHost.Call(mb, m, collision);
        }
    }
}
