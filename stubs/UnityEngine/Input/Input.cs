// Stand-in for UnityEngine's Input (engine not available here): reads the state the host sets through Stubs.Engine.InputState.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Previous = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        internal static Vector3 s_MousePosition;
        internal static Vector2 s_ScrollDelta;
        static Vector2 s_FrameScroll;

        internal static void BeginFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            foreach (KeyCode k in s_Held)
            {
                if (!s_Previous.Contains(k)) s_Down.Add(k);
            }
            foreach (KeyCode k in s_Previous)
            {
                if (!s_Held.Contains(k)) s_Up.Add(k);
            }
            s_Previous.Clear();
            s_Previous.UnionWith(s_Held);
            s_FrameScroll = s_ScrollDelta;
            s_ScrollDelta = Vector2.zero;
        }

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);
        public static bool anyKey => s_Held.Count > 0;
        public static bool anyKeyDown => s_Down.Count > 0;
        public static Vector3 mousePosition => s_MousePosition;
        public static Vector2 mouseScrollDelta => s_FrameScroll;
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out float v) ? v : 0f;
        /// <summary>
        /// Gives the same value as GetAxis, whereas Unity's GetAxisRaw skips the smoothing that
        /// GetAxis applies to key input.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }
}
