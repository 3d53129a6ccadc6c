// Stand-in for UnityEngine's Random (engine not available here).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        [Serializable]
        public struct State
        {
            [SerializeField] internal int s0;
        }

        public static void InitState(int seed) => s_Random = new System.Random(seed);

        public static int seed
        {
            set => InitState(value);
        }

        public static State state
        {
            // Reading the state here draws a value and reseeds the generator with it, so each read
            // changes the numbers that follow; in Unity, reading Random.state leaves the sequence
            // unchanged.
            get
            {
                int s = s_Random.Next();
                s_Random = new System.Random(s);
                return new State { s0 = s };
            }
            set => s_Random = new System.Random(value.s0);
        }

        public static float value => (float)(s_Random.Next(0, 16777217) / 16777216.0);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return maxExclusive == minInclusive ? minInclusive : maxExclusive + s_Random.Next(minInclusive - maxExclusive) + 1;
            return s_Random.Next(minInclusive, maxExclusive);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.sqrMagnitude > 1f);
                return v;
            }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                Vector2 v;
                do v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
                while (v.sqrMagnitude > 1f);
                return v;
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                Vector3 v;
                do v = insideUnitSphere;
                while (v.sqrMagnitude < 1e-6f);
                return v.normalized;
            }
        }

        public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));

        public static Color ColorHSV() => Color.HSVToRGB(value, value, value);
    }
}
