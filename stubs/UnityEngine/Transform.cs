// Stand-in for the Unity engine (not Unity's code): Transform and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    // Stores the local pose; world values are derived from the parent chain.
    public class Transform : Component
    {
        internal Vector3 _lp;
        internal Quaternion _lr = Quaternion.identity;
        internal Vector3 _ls = Vector3.one;
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get => _lp; set => _lp = value; }
        public Vector3 localScale { get => _ls; set => _ls = value; }
        public Vector3 lossyScale => _parent == null ? _ls : Vector3.Scale(_parent.lossyScale, _ls);

        public Vector3 position
        {
            get => _parent == null ? _lp : _parent.position + _parent.rotation * Vector3.Scale(_parent.lossyScale, _lp);
            set => _lp = _parent == null ? value
                : Vector3.InverseScale(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale);
        }
        public Quaternion rotation
        {
            get => _parent == null ? _lr : _parent.rotation * _lr;
            set => _lr = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => _lr.eulerAngles; set => _lr = Quaternion.Euler(value); }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get => _parent;
            set
            {
                if (ReferenceEquals(value, _parent)) return;
                for (var p = value; p != null; p = p._parent)
                    if (ReferenceEquals(p, this)) throw new System.InvalidOperationException("Cannot parent a transform under its own child.");
                Vector3 wp = position, ws = lossyScale;
                Quaternion wr = rotation;
                _parent?._children.Remove(this);
                _parent = value;
                value?._children.Add(this);
                position = wp;
                rotation = wr;
                _ls = value == null ? ws : Vector3.InverseScale(ws, value.lossyScale);
                EngineHost.EnterScene(gameObject);
            }
        }

        public void Rotate(Vector3 eulers) => _lr = (_lr * Quaternion.Euler(eulers)).Normalized();

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.sqrMagnitude < 1e-12f) return;
            rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        // A direct child by name, active or not.
        public Transform FindChild(string name)
        {
            // The name is compared whole, so a path such as "a/b" matches nothing here, while
            // Unity's Transform.Find walks such a path.
            foreach (var c in _children) if (c.gameObject.name == name) return c;
            return null;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);
    }
}
