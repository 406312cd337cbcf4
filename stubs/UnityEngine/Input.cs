// Stand-in for the engine's Input: the host sets the touches and keys of each frame.
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        internal static Touch[] currentTouches = new Touch[0];
        internal static KeyCode[] currentKeys = new KeyCode[0];

        public static Touch[] touches
        {
            get { return currentTouches; }
        }

        public static int touchCount
        {
            get { return currentTouches.Length; }
        }

        public static bool GetKey(KeyCode key)
        {
            return currentKeys.Contains(key);
        }

        // The host presses a key for one frame only.
        public static bool GetKeyDown(KeyCode key)
        {
            return currentKeys.Contains(key);
        }
    }
}
