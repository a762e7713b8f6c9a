namespace Enemy
{
    /// <summary>
    /// 关卡2.5 boss状态
    /// </summary>
    public enum Level_2_5_BossState
    {
        /// <summary>
        /// Final_1 to Final_7 have no labels; their meaning is defined where they are used.
        /// </summary>
        Enter_Before,               //boss进入画面之前的等待时间
        BossEnter,                  //boss 出场事件
        BossChallengeEnter,         //boss 挑战状态
        Idle,                       //boss默认状态
        Hit_Hero,                   //bos攻击勇者
        Hit_Boss,                   //勇者攻击boss
        Boss_Attack,                //boss释放技能
        Hero_Attack,                //勇者释放技能
        Together_Attack,            //一起释放技能
        Pk_Enter,                   //勇者与boss对决进入
        Pk_Idle,                    //勇者与boss对决Idle
        Pk_Exit,                    //勇者与boss出对决队列
        Final_1,
        Final_2,
        Final_3,
        Final_4,
        Final_5,
        Final_6,
        Final_7,
        Boss_Hit_1,
        Hero_Attack_1
    }
}
