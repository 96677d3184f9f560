// Stand-in for UnityEngine.Input (the Unity engine is not rebuilt): the keys that the host presses and releases
// take effect at the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_nextDown = new HashSet<KeyCode>();
        private static HashSet<KeyCode> s_nextUp = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return s_held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return s_down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return s_up.Contains(key);
        }

        /// <summary>
        /// This has no counterpart in Unity's Input: it queues a key, which GetKeyDown and GetKey
        /// see only after the next NextFrame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            s_nextDown.Add(key);
        }

        public static void Release(KeyCode key)
        {
            s_nextUp.Add(key);
        }

        internal static void NextFrame()
        {
            s_down = s_nextDown;
            s_up = s_nextUp;
            s_nextDown = new HashSet<KeyCode>();
            s_nextUp = new HashSet<KeyCode>();
            s_held.UnionWith(s_down);
            s_held.ExceptWith(s_up);
        }
    }
}
