// Stand-in for Unity Standard Assets' cross-platform input (the on-screen stick): axes that the
// host's part sets with SetAxis and the game reads with GetAxis.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name)
        {
            return axes.TryGetValue(name, out float value) ? value : 0;
        }
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
        internal static void Reset()
        {
            axes.Clear();
        }
    }
}
