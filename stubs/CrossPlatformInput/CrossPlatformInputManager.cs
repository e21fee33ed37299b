// Stand-in for the Standard Assets' cross-platform input (not its code): a virtual stick whose axes
// hold what SetAxis last set; the console player's `axis` command sets them.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxisRaw(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }
}
