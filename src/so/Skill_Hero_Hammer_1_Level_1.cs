/*
 * Description wraps the inherited Time value in strings[0] and strings[1], so two strings are
 * needed.
 */
using System;
using UnityEngine;

namespace so
{
    /// <summary>
    /// 锤子伤害增加时间
    /// </summary>
    [Serializable]
    public class Skill_Hero_Hammer_1_Level_1:TimeSkill
    {
        public override string Description => $"{strings[0]}{Time}{strings[1]}";
    }
}
