using System;
using game;

namespace data
{
    /// <summary>
    /// The slot's difficulty editor. Each bar is a step index into its static list of values (the
    /// first five in percent, the last a plain number), and a new or reset slot stands on the
    /// neutral step: 100 percent, 0 for the last. The two toggles start off.
    /// </summary>
    [Serializable]
    public class LocalGameEditorThing
    {
        public static readonly int[] EnemyHp = { 50, 75, 100, 125, 150, 175, 200 };
        public static readonly int[] AllyHp = { 50, 75, 100, 125, 150, 175, 200 };
        public static readonly int[] ETD = { 50, 75, 100, 125, 150, 175, 200 };
        /// <summary>
        /// The hero skill cooldown, read by GetExtraHeroSkillCd.
        /// </summary>
        public static readonly int[] SC = { 50, 75, 100, 125, 150, 175, 200 };
        public static readonly int[] GG = { 50, 75, 100, 125, 150, 175, 200 };
        public static readonly int[] SBG = { 0, 100, 200, 300, 400, 500 };

        public int Current_EnemyHp;
        public int Current_AllyHp;
        public int Current_ETD;
        public int Current_SC;
        public int Current_GG;
        public int Current_SBG;
        /// <summary>
        /// The choose-tower ring follows the player instead of standing at the altar.
        /// </summary>
        public bool Current_RightBuild;
        /// <summary>
        /// Hero skills come back after the shortest cooldown.
        /// </summary>
        public bool Current_MPower;

        public LocalGameEditorThing()
        {
            Reset();
        }

        public static KeepDataHandler<LocalGameEditorThing> GetDataHandler()
        {
            return DataManager.Instance.LocalGameEditorThingHandler;
        }

        public static void Save()
        {
            GetDataHandler().SaveData();
        }

        public void Reset()
        {
            Current_EnemyHp = Array.IndexOf(EnemyHp, 100);
            Current_AllyHp = Array.IndexOf(AllyHp, 100);
            Current_ETD = Array.IndexOf(ETD, 100);
            Current_SC = Array.IndexOf(SC, 100);
            Current_GG = Array.IndexOf(GG, 100);
            Current_SBG = Array.IndexOf(SBG, 0);
            Current_RightBuild = false;
            Current_MPower = false;
        }

        /// <summary>
        /// How much to take off a hero skill's cooldown: all of it with Current_MPower on (the
        /// skill then keeps its 1 second floor), else the part the SC step removes, for example
        /// 2.5 of a 10 second cooldown at 75 percent. Above 100 percent the result is negative and
        /// lengthens the cooldown.
        /// </summary>
        public float GetExtraHeroSkillCd(float cd)
        {
            if (Current_MPower) return cd;
            return cd * (100 - SC[Current_SC]) / 100f;
        }
    }
}
