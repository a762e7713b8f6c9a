namespace tower
{
    /// <summary>
    /// The numbers of the slime tower's forms, which its soldiers apply to themselves
    /// (Soldier_SlimeSkull_Undergraduate and Soldier_SlimeSkull_Master read the form).
    /// </summary>
    public class SlimeTowerTalentAttacker
    {
        /// <summary>
        /// Form 1: added to the soldier's max hp.
        /// </summary>
        public const int Form_1_ExtraMaxHp = 50;

        /// <summary>
        /// Form 2: added to both ends of the master's damage.
        /// </summary>
        public const int Form_2_ExtraDamage = 5;

        /// <summary>
        /// Form 2: seconds before a master's explosion sets off the nearest other master.
        /// </summary>
        public const float Form_2_ExpDelay = 0.3f;

        /// <summary>
        /// Form 3: the master's attack range, within which it shoots itself at an enemy.
        /// </summary>
        public const float Form_3_AtkRange = 2.5f;
    }
}
