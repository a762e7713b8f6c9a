/*
 * Maps raw attack stats onto tiers 1–5 using three separate threshold ladders. Attack uses
 * inclusive lower bounds, interval uses inclusive upper bounds so a shorter interval scores
 * higher, and range uses strict lower bounds. Each method checks from the top tier down, returns
 * the first match, and falls back to 1.
 */
using UnityEngine;

namespace other
{
    public static class AtkThing
    {
        const float Atk_Level1 = 0;
        const float Atk_Level2 = 40;
        const float Atk_Level3 = 130;
        const float Atk_Level4 = 240;
        const float Atk_Level5 = 300;

        /// <summary>
        /// The interval ladder runs downward: a tier is reached when the interval is at or below
        /// its value.
        /// </summary>
        const float Interval_Level1 = 100;
        const float Interval_Level2 = 3;
        const float Interval_Level3 = 2;
        const float Interval_Level4 = 1;
        const float Interval_Level5 = 0.4f;

        const float Range_Level1 = 0;
        const float Range_Level2 = 5;
        const float Range_Level3 = 7;
        const float Range_Level4 = 9;
        const float Range_Level5 = 11;
        /// <summary>
        /// Example: 130 returns 3 because it is at least 130 but below 240. 39.9 falls through to
        /// 1, and so does any negative value.
        /// </summary>
        public static int GetAtkLevel(float maxAtk)
        {

            if (maxAtk >= Atk_Level5)
            {
                return 5;
            }
            if (maxAtk >= Atk_Level4)
            {
                return 4;
            }
            if (maxAtk >= Atk_Level3)
            {
                return 3;
            }
            if (maxAtk >= Atk_Level2)
            {
                return 2;
            }
            return 1;
        }
        /// <summary>
        /// Example: 0.4 gives 5, 1.5 gives 3 (at most 2 but above 1), and anything above 3 gives 1.
        /// </summary>
        public static int GetIntervalLevel(float intervalTime)
        {
            if (intervalTime <= Interval_Level5)
            {
                return 5;
            }
            if (intervalTime <= Interval_Level4)
            {
                return 4;
            }
            if (intervalTime <= Interval_Level3)
            {
                return 3;
            }
            if (intervalTime <= Interval_Level2)
            {
                return 2;
            }
            return 1;
        }
        /// <summary>
        /// The comparisons are strict, so a range exactly on a threshold drops a tier: 11 gives 4,
        /// 11.01 gives 5, and 5 gives 1.
        /// </summary>
        public static int GetRangeLevel(float range)
        {
            if (range > Range_Level5)
            {
                return 5;
            }
            if (range > Range_Level4)
            {
                return 4;
            }
            if (range > Range_Level3)
            {
                return 3;
            }
            if (range > Range_Level2)
            {
                return 2;
            }
            return 1;

        }

    }
}
