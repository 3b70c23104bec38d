// Stand-in for Unity's engine (UnityEngine.Random): one shared generator (System.Random), with Unity's ranges.

namespace UnityEngine
{
    public sealed class Random
    {
        static System.Random generator = new System.Random();

        // Setting the seed starts the sequence again, so a run can be repeated.
        public static int seed { set { generator = new System.Random(value); } }

        // 0 to 1, both included.
        public static float value { get { return (float)(generator.Next() / (double)(int.MaxValue - 1)); } }

        // Both ends included.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // min included, max left out; with min > max, as in Unity, a value in (max, min].
        public static int Range(int min, int max)
        {
            if (min < max) return generator.Next(min, max);
            if (min > max) return generator.Next(max, min) + 1;
            return min;
        }

        // A point in the ball of radius 1: points of the cube around it are drawn until one falls inside.
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (point.magnitude <= 1f) return point;
                }
            }
        }

        // A point on the sphere of radius 1: a point of the ball, away from the centre, moved out to the surface.
        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 point = insideUnitSphere;
                    if (point.magnitude > 0.001f) return point.normalized;
                }
            }
        }
    }
}
