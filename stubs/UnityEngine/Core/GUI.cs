// Stand-in for UnityEngine's immediate-mode GUILayout (engine not available here): drawing is a no-op.
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
    }
}
