// Stand-in for Popcron.Gizmos (runtime gizmo drawing); nothing is drawn here.
using UnityEngine;

namespace Popcron
{
    public static class Gizmos
    {
        public static void Line(Vector3 a, Vector3 b, Color? color = null, bool dashed = false) { }

        public static void Cube(Vector3 position, Quaternion rotation, Vector3 size, Color? color = null, bool dashed = false) { }
    }
}
