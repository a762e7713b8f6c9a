namespace tower
{
    /// <summary>
    /// The numbers of the snake assassin tower's forms, which its soldiers apply to themselves
    /// (Soldier_SnakeAssassin_Undergraduate reads the form).
    /// </summary>
    public class SnakeAssassinTalentAttacker
    {
        /// <summary>
        /// Form 1: the soldier's damage is raised by this share (0.3 is +30%).
        /// </summary>
        public const float Form_1_ExtraDamageRate = 0.3f;

        /// <summary>
        /// Form 2: added to the soldier's max hp, with a smaller damage raise.
        /// </summary>
        public const int Form_2_ExtraMaxHp = 100;

        public const float Form_2_ExtraDamageRate = 0.1f;

        /// <summary>
        /// Form 3: the soldier's move speed.
        /// </summary>
        public const float Form_3_MoveSpeed = 3f;
    }
}
