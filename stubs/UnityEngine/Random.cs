// Stand-in for UnityEngine.Random (Unity engine): the members this game's scripts call, backed by one shared System.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // Both ends included.
        public static float value
        {
            get { return generator.Next(0x1000001) / 16777216f; }
        }

        // Both ends included; the arguments may come in either order.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // max is excluded. Equal bounds give min; when min > max the result lies in (max, min].
        public static int Range(int min, int max)
        {
            if (max > min)
                return (int)(min + generator.NextInt64((long)max - min));
            if (max < min)
                return (int)(min - generator.NextInt64((long)min - max));
            return min;
        }
    }
}
