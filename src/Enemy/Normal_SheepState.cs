/// <summary>
/// NormalSheep的敌人状态机枚举
/// </summary>

namespace Enemy
{
    /// <summary>
    /// Idle is 0, so a default-initialised Normal_SheepState starts in Idle.
    /// </summary>
    public enum Normal_SheepState
    {
        Idle,
        Active,
        Dead,
    }

}
