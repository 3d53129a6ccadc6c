// Host-facing input state read by the UnityEngine.Input stand-in.
using UnityEngine;

namespace Stubs.Engine
{
    public static class InputState
    {
        /// <summary>Holds or releases a key (mouse buttons are KeyCode.Mouse0..6); Down/Up show on the next frame.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held) UnityEngine.Input.s_Held.Add(key);
            else UnityEngine.Input.s_Held.Remove(key);
        }

        public static void ReleaseAll() => UnityEngine.Input.s_Held.Clear();

        public static Vector3 MousePosition
        {
            get => UnityEngine.Input.s_MousePosition;
            set => UnityEngine.Input.s_MousePosition = value;
        }

        /// <summary>Scroll for the next frame only.</summary>
        public static void Scroll(Vector2 delta) => UnityEngine.Input.s_ScrollDelta += delta;

        public static void SetAxis(string axisName, float value) => UnityEngine.Input.s_Axes[axisName] = value;
    }
}
