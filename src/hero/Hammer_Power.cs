namespace hero
{
    /// <summary>
    /// The hammer hero's power: every enemy its soldier kills adds one power level. Each level adds
    /// EachLevelAtk to the soldier's normal hits (Soldier_Hammer_Fighter_Damager) and EachLevelHeal
    /// to the heal the soldier takes on each kill; skill 2's levels raise both.
    /// </summary>
    public class Hammer_Power
    {
        /// <summary>
        /// 每级增加攻击力
        /// </summary>
        public int EachLevelAtk;

        /// <summary>
        /// 每级增加治疗
        /// </summary>
        public int EachLevelHeal;

        /// <summary>
        /// Power levels gathered so far, one per kill.
        /// </summary>
        public int Level { get; private set; }

        /// <summary>
        /// Added to each normal hit of the soldier, e.g. level 4 with 5 attack a level gives 20.
        /// </summary>
        public int ExtraAtk => Level * EachLevelAtk;

        /// <summary>
        /// Healed on each kill, growing with the levels like the attack.
        /// </summary>
        public int ExtraHeal => Level * EachLevelHeal;

        public void LevelUp()
        {
            Level++;
        }
    }
}
