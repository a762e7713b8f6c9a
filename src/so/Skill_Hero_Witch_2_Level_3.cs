/*
 * Overrides nothing, so Description and Time come straight from TimeSkill.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Witch_2_Level_3:TimeSkill
    {
        
    }
}
