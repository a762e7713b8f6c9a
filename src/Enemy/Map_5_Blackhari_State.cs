/// <summary>
/// Map_5_Blackhari的敌人状态机枚举
/// </summary>

namespace Enemy
{
    /// <summary>
    /// Implicit values run from Enter 0 to Dead 12; Skill_1_Trigger (7) is listed before
    /// Skill_1_Loop (8).
    /// </summary>
    public enum Map_5_Blackhari_State
    {
        Enter,
        Idle,
        Walk,
        Dizzy,
        Melee_Atk_1,
        Melee_Atk_2,
        BuffSkill,
        Skill_1_Trigger,
        Skill_1_Loop,
        Skill_2_Trigger,
        Skill_2_Loop,
        Skill_2_Exit,
        Dead,
    }

}
