namespace game
{
    /// <summary>
    /// Animation states that a controller can take as lock states (BaseAnimController's
    /// AddLockState(Enum) locks the int state of the same number). Each one carries the number of
    /// the EnemyState of the same name; BRun, BStand and BEnd follow after the last enemy state.
    /// </summary>
    public enum AnimaState
    {
        Walk = 1,
        Dead = 9,
        Buff_Walk = 13,
        Walk_2 = 14,
        BRun = 17,
        BStand,
        BEnd,
    }
}
