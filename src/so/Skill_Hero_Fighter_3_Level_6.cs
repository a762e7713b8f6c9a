/*
 * Adds nothing to SkillDetail; it only gives level six its own serializable type.
 */
using System;
using UnityEngine;

namespace so
{
    [System.Serializable]
    public class Skill_Hero_Fighter_3_Level_6:SkillDetail
    {
    }
}
