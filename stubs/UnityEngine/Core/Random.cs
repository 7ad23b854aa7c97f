// Stand-in for UnityEngine's Random (the engine can't be had here).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random();

        public static void InitState(int seed) { s_Rng = new System.Random(seed); }

        public static float value { get { return (float)s_Rng.NextDouble(); } }

        /// <summary>
        /// Never yields max, as NextDouble stays below 1; Unity includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)(s_Rng.NextDouble() * (max - min)); }

        public static int Range(int min, int max) { return max > min ? s_Rng.Next(min, max) : min; }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float a = Range(0f, Mathf.PI * 2f), r = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r);
            }
        }
    }
}
