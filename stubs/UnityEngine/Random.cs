// Stand-in for Unity's engine (UnityEngine.Random): one shared generator (System.Random), with Unity's ranges.
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        static System.Random s_Rng = new System.Random();

        // Setting the seed starts the sequence again, so a run can be repeated.
        public static int seed { set { s_Rng = new System.Random(value); } }

        // 0 to 1, both included.
        public static float value { get { return (float)(s_Rng.Next() / (double)(int.MaxValue - 1)); } }

        // Both ends included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // min included, max left out; with min > max, as in Unity, a value in (max, min].
        public static int Range(int min, int max)
        {
            if (min < max) return (int)(min + (long)s_Rng.Next(0, int.MaxValue) % ((long)max - min));
            if (min > max) return (int)(min - (long)s_Rng.Next(0, int.MaxValue) % ((long)min - max));
            return min;
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float angle = Range(0f, 2f * Mathf.PI);
                float r = Mathf.Sqrt(1f - z * z);
                return new Vector3(r * Mathf.Cos(angle), r * Mathf.Sin(angle), z);
            }
        }

        public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(value, 1.0 / 3.0); } }
    }
}
