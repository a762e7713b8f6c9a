using UnityEngine;
namespace Enemy
{
    /// <summary>
    /// 第四关boss状态
    /// </summary>
    public enum Map_4_Boss_State
    {
        /// <summary>
        /// The two variants of idle, walk, dead, skill and attack are listed in pairs.
        /// </summary>
        Idle_1,     //空闲1
        Idle_2,     //空闲2
        Walk_1,     //行走1
        Walk_2,     //行走2
        Dead_1,     //死亡1
        Dead_2,     //死亡2
        Skill_1,   //技能1
        Skill_2,   //技能2
        Attack_1,   //攻击1
        Attack_2,   //攻击2
        Transform,  //转阶段
        Shout       //呐喊
    }
}
