// Stand-in for Unity's UnityEngine.Random (UnityEngine.CoreModule): seedable with InitState;
// Range with an int maximum excluded and a float maximum included, as Unity's.
using System;

namespace UnityEngine
{
    public static class Random
    {
        public struct State
        {
            internal uint s0, s1, s2, s3;
        }

        static State st;

        static Random()
        {
            InitState(Environment.TickCount);
        }

        /// <summary>Seeds the generator (xorshift128, as Unity's).</summary>
        public static void InitState(int seed)
        {
            uint s = (uint)seed;
            st.s0 = s;
            st.s1 = st.s0 * 1812433253u + 1;
            st.s2 = st.s1 * 1812433253u + 1;
            st.s3 = st.s2 * 1812433253u + 1;
        }

        static uint Next()
        {
            uint t = st.s0 ^ (st.s0 << 11);
            st.s0 = st.s1;
            st.s1 = st.s2;
            st.s2 = st.s3;
            st.s3 = st.s3 ^ (st.s3 >> 19) ^ t ^ (t >> 8);
            return st.s3;
        }

        /// <summary>A float in [0, 1], both ends included.</summary>
        public static float value => (Next() & 0x7FFFFF) / 8388607f;

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (maxExclusive < minInclusive)
            {
                // Unity's order when the bounds are swapped: (max, min].
                return maxExclusive + 1 + (int)(Next() % (uint)(minInclusive - maxExclusive));
            }
            return minInclusive + (int)(Next() % (uint)(maxExclusive - minInclusive));
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = Range(0f, Mathf.PI * 2f);
                float r = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r);
            }
        }
    }
}
