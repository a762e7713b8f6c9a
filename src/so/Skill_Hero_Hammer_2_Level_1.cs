/*
 * Hammer_Power_Skill stores EachPowerPoint and ExtraValue; the attack and heal subclasses each
 * divide them into one per-point value, and level one reuses the attack subclass unchanged.
 */
using System;
using UnityEngine;

namespace so
{
    /// <summary>
    /// 每多少点增加攻击力
    /// </summary>
    [Serializable]
    public abstract class Hammer_Power_Skill:SkillDetail
    {
        public int EachPowerPoint;
        
        public int ExtraValue;
        
    }
    [Serializable]
    public class Hammer_Power_Atk_Skill:Hammer_Power_Skill
    {
        /// <summary>
        /// Integer division truncates: ExtraValue 25 with EachPowerPoint 10 gives 2, and
        /// EachPowerPoint 0 throws DivideByZeroException.
        /// </summary>
        public int EachPowerPointAtk => ExtraValue/EachPowerPoint;
        
    }
    
    /// <summary>
    /// 每多少点增加治疗
    /// </summary>
    [Serializable]
    public class Hammer_Power_Heal_Skill:Hammer_Power_Skill
    {
        /// <summary>
        /// Same truncating division as the attack variant, with the same zero rule.
        /// </summary>
        public int EachPowerPointHeal => ExtraValue/EachPowerPoint;
        
    }
   [Serializable]
   public class Skill_Hero_Hammer_2_Level_1:Hammer_Power_Atk_Skill
    {


    }
}
