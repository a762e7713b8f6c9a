/// <summary>
/// map_5_Bayna的敌人状态机枚举
/// </summary>

namespace Enemy
{
    /// <summary>
    /// Members take implicit values from 0 (Enter) to 13 (Dead), so inserting one mid-list
    /// renumbers every later member.
    /// </summary>
    public enum Map_5_Bayna_State
    {
        Enter,
        Idle,
        Idle_1,
        Idle_2,
        Idle_2_Exit,
        Idle_3_Enter,
        Idle_3,
        Idle_3_Exit,
        EnterShadow,
        ExitShadow,
        Walk,
        Dizzy,
        DizzyResume,
        Dead,

    }

}
