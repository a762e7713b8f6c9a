namespace Enemy
{
    /// <summary>
    /// 第二关boss
    /// </summary>
    public enum Map_2_Boss_State
    {
        /// <summary>
        /// Skill 2 is split into enter, loop and exit steps.
        /// </summary>
        Appear,       //出场 
        Idle,         //默认
        Walk,         //行走
        Dead,         //死亡
        Attack_1,     //攻击1
        Attack_2,     //攻击2
        Skill_1,      //技能1
        Skill_2Enter, //技能2
        Skill_2Loop,  //技能2
        Skill_2Exit,  //技能2
        Skill_3,      //技能3
        Skill_4       //技能4
    }
}
