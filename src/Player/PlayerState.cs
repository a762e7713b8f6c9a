namespace Player
{
    /// <summary>
    /// The player character's states. Each is also the name of its Animator state.
    /// </summary>
    public enum PlayerState
    {
        Idle,
        Run,
        /// <summary>
        /// Carrying something, standing and running.
        /// </summary>
        PickIdle,
        PickRun,
        PickUp,
        PutDown,
        Throw,
        Throw_Stone,
        /// <summary>
        /// Falling into the level; one of the landings follows.
        /// </summary>
        AirBorne,
        Landing,
        LandingPose_1,
        LandingPose_2,
        LandingPose_3,
        LandingPose_4,
        /// <summary>
        /// Holding the interact key on a tower to charge its upgrade, and letting go.
        /// </summary>
        Charging,
        ChargingRecover,
        Skill,
        Dig,
        Excavate,
        Pull,
        PullSwitch,
        Slap,
        Slash,
        Shake,
        Surprise,
        Disrespect,
        Dizzy,
        Disappear,
        Roll,
        CoinJump,
        Sit,
        SitBack,
        Flap,
        FlapBack,
        /// <summary>
        /// Hanging on to a grabbed enemy.
        /// </summary>
        Bala_1,
        Bala_2,
        Bala_3,
        Dance_1,
        Dance_2,
        Dance_3,
        Dance_4,
        Dance_5,
        Dance_6,
        Dance_7,
        Dance_Up,
        Dance_Down,
        Dance_Left,
        Dance_Right,
        Dance_End,
        /// <summary>
        /// The potions of map 4: drinking, and what each one does to the player.
        /// </summary>
        Drink,
        Puke,
        Muscle,
        BigHead,
        IceRun,
        Mushroom,
        SunPose,
    }
}
