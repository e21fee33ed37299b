// Stand-in for the Unity engine (not Unity's code): Animator, audio, sprites, line renderer, camera,
// render settings and layer masks. Nothing is drawn or played: there is no screen or sound device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [NonSerialized] string _lastTrigger;
        [NonSerialized] readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        /// <summary>
        /// The trigger takes effect at once and is never consumed here, unlike Unity, where a
        /// trigger changes state only through a controller transition during the animator's update.
        /// </summary>
        public void SetTrigger(string name) => _lastTrigger = name;
        public void SetBool(string name, bool value) => _bools[name] = value;
        // The current state is the one the last trigger leads to, on layer "Base Layer".
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo(_lastTrigger == null ? null : "Base Layer." + _lastTrigger);
    }

    public struct AnimatorStateInfo
    {
        readonly string _fullName;
        internal AnimatorStateInfo(string fullName) { _fullName = fullName; }
        /// <summary>
        /// Only the layer-qualified name such as "Base Layer.Jump" matches in this stub, unlike
        /// Unity, which also accepts the bare state name.
        /// </summary>
        public bool IsName(string name) => _fullName != null && name == _fullName;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        public bool isPlaying => false;
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Sprite sprite;
    }

    public class LineRenderer : Component
    {
        [NonSerialized] readonly Vector3[] _positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= _positions.Length) { Debug.Log("LineRenderer.SetPosition: index out of bounds"); return; }
            _positions[index] = position;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The first active in-scene object tagged "MainCamera" that has an enabled Camera.
        public static Camera main
        {
            get
            {
                foreach (var g in EngineHost.objects)
                {
                    if (g.tag != "MainCamera" || !g.ActiveInScene) continue;
                    var cam = g.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }
    }

    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static bool fog;
        public static FogMode fogMode;
        public static Color fogColor;
        public static float fogEndDistance;
        static RenderSettings() => ResetDefaults();
        internal static void ResetDefaults()
        {
            fog = false;
            fogMode = FogMode.ExponentialSquared;
            fogColor = Color.gray;
            fogEndDistance = 300f;
        }
    }

    public struct LayerMask
    {
        public int value;
    }
}
