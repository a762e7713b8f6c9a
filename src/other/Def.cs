/*
 * Converts physical and magic defence values into tiers 0–5 by checking from the highest threshold
 * down. Both ladders use the same inclusive bounds: 1, 16, 31, 51 and 71.
 */
using UnityEngine;
using UnityEngine.UI;

namespace other
{
    public static class Def
    {
        const int pDef_Level0 = 0;
        const int pDef_Level1 = 1;
        const int pDef_Level2 = 16;
        const int pDef_Level3 = 31;

        const int pDef_Level4 = 51;
        const int pDef_Level5 = 71;
        const int mDef_Level0 = 0;
        const int mDef_Level1 = 1;

        const int mDef_Level2 = 16;
        const int mDef_Level3 = 31;
        const int mDef_Level4 = 51;
        const int mDef_Level5 = 71;

        /// <summary>
        /// Example: 30 gives 2 (at least 16 but below 31), 31 gives 3, 71 or more gives 5, and zero
        /// or any negative value gives 0.
        /// </summary>
        public static int GetDefLevel(int def)
        {

            if (def >= pDef_Level5)
            {
                return 5;
            }
            if (def >= pDef_Level4)
            {
                return 4;
            }
            if (def >= pDef_Level3)
            {
                return 3;
            }
            if (def >= pDef_Level2)
            {
                return 2;
            }
            if (def >= pDef_Level1)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        ///mDef--法防换算
        /// </summary>
        /// <param name="mdef"></param>
        /// <returns></returns>
        public static int GetMDefLevel(int mdef)
        {
            // Uses the same ladder as GetDefLevel but with the mDef constants, so equal inputs
            // give equal tiers.
            if (mdef >= mDef_Level5)
            {
                return 5;
            }
            if (mdef >= mDef_Level4)
            {
                return 4;
            }
            if (mdef >= mDef_Level3)
            {
                return 3;
            }
            if (mdef >= mDef_Level2)
            {
                return 2;
            }
            if (mdef >= mDef_Level1)
            {
                return 1;
            }
            return 0;
        }

    }
}
