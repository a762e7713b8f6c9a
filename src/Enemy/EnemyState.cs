namespace Enemy
{
    /// <summary>
    /// 敌人状态
    /// </summary>
    public enum EnemyState
    {
        /// <summary>
        /// Values depend on declaration order, so new states should only be added at the end if
        /// they are stored as numbers or mapped to animations.
        /// </summary>
        Idle,             //空闲
        Walk,             //走路      
        Melee_Atk,        //近战攻击
        Ranged_Atk,       //远程攻击
        Bone_Idle,        //骨架空闲
        Bone_Walk,        //骨架移动
        Bone_Melee_Atk,   //骨架近战攻击
        Bone_Break,       //骨架破坏
        Skill,            //技能
        Dead,              //死亡  
        GameOver,
        Trigger,             //触发
        Transform, //幽灵状态变成原物
        Buff_Walk,   //变狂暴后的walk
        Walk_2, //第二种行走状态
        Walk_3, //第三种行走状态
        Dizzy, //眩晕
    }
}
