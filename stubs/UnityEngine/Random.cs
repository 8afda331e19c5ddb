// Stand-in for UnityEngine.Random (not Unity itself): pseudo-random numbers from a seed (Random.seed / InitState).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();
        static int s_Seed;

        public static int seed { get { return s_Seed; } set { InitState(value); } }
        public static void InitState(int seed) { s_Seed = seed; s_Random = new System.Random(seed); }

        // A float in [min, max], both ends included.
        public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
        // An int in [min, max), or min when max <= min.
        public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
        public static float value { get { return (float)s_Random.NextDouble(); } }
    }
}
