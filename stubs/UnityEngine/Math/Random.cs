// Stand-in for Unity's UnityEngine.Random (engine not available here): seeded pseudo-random numbers with Unity's range rules.
namespace UnityEngine
{
    public static class Random
    {
        static int s;
        static System.Random rng = new System.Random(0);
        internal static void Reset() => seed = 0;
        public static int seed { get => s; set { s = value; rng = new System.Random(value); } }
        /// <summary>
        /// Draws lie in [0, 1) from a generator seeded 0, unlike Unity's randomly seeded value,
        /// which can also be 1.
        /// </summary>
        public static float value => (float)rng.NextDouble();
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive < maxExclusive) return (int)(minInclusive + (long)(rng.NextDouble() * ((long)maxExclusive - minInclusive)));
            if (minInclusive > maxExclusive) return (int)(minInclusive - (long)(rng.NextDouble() * ((long)minInclusive - maxExclusive)));
            return minInclusive;
        }
        public static float RandomRange(float min, float max) => Range(min, max);
    }
}
