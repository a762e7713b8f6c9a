/// <summary>
/// Shadow的敌人状态机枚举
/// </summary>

namespace Enemy
{
    /// <summary>
    /// Idle is 0 and is therefore the default of an unassigned ShadowState.
    /// </summary>
    public enum ShadowState
    {
        Idle,
        Attack,
        Disappear,

    }

}
