/*
 * Adds nothing to SkillDetail; it only gives this level a distinct type.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_SuperPani_3_Level_2:SkillDetail
    {
        
    }
}
