namespace Enemy
{
    /// <summary>
    /// 第三关boss
    /// </summary>
    public enum Map_3_Boss_State
    {
        /// <summary>
        /// Form_4_To_3 is declared before Form_3_To_4, so numeric order does not follow form order.
        /// </summary>
        Form_1_Idle,     //第一愤态 Idle
        Form_1_Walk,     //第一愤态 Walk 
        Form_1_Death,    //第一愤态 死亡
        Form_2_Appear,   //第二愤态 出现
        Form_2_Idle,     //第二愤态 Idle
        Form_2_Walk,     //第二愤态 Walk
        Form_2_Death,    //第二愤态 死亡
        Form_3_Appear,   //第三愤态 出现
        Form_3_Idle,     //第三愤态 Idle
        Form_3_Walk,     //第三愤态 Walk
        Form_3_Death,    //第三愤态 死亡
        Form_3_Skill_1,  //第三愤态 技能1
        Form_4_To_3,     //第四愤态 转第三阶段
        Form_3_To_4,     //第三愤态 转第四阶段
        Form_4_Idle,     //第四愤态 Idle
        Form_4_Walk,     //第四愤态 Walk
        Form_4_Death,    //第四愤态 死亡
        Form_4_Skill_1,  //第四愤态 技能1
        Form_4_Skill_2,  //第四愤态 技能2
    }
}
