/*
 * Holds the six level objects of one hero skill plus a list of SoldierData, and hands each level
 * back through a SkillDetail-typed override so callers need no concrete class.
 */
using System.Collections.Generic;
using UnityEngine;

namespace so
{
    public class Skill_Hero_SuperPani_3_Data:HeroSkillData
    {
        /// <summary>
        /// The list is serialized beside the levels; nothing in this class reads it.
        /// </summary>
        [SerializeField]
        public List<SoldierData> SoldierDatas;
        
        public Skill_Hero_SuperPani_3_Level_1 Level_1;

        public Skill_Hero_SuperPani_3_Level_2 Level_2;

        public Skill_Hero_SuperPani_3_Level_3 Level_3;
        
        public Skill_Hero_SuperPani_3_Level_4 Level_4;
        
        public Skill_Hero_SuperPani_3_Level_5 Level_5;
        
        public Skill_Hero_SuperPani_3_Level_6 Level_6;
        
        /// <summary>
        /// Each override returns its matching field directly, with no copy or null check.
        /// </summary>
        public override SkillDetail Level1 => Level_1;
    
        public override SkillDetail Level2 => Level_2;
        
        public override SkillDetail Level3 => Level_3;
        
        public override SkillDetail Level4 => Level_4;
        
        public override SkillDetail Level5 => Level_5;
        
        public override SkillDetail Level6 => Level_6;
    }
}
