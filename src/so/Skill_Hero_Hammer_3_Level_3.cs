/*
 * Description wraps the inherited ExtraDamageRate in strings[0] and strings[1].
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Hammer_3_Level_3:ExtraDamageRateSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageRate}{strings[1]}";
        
    }
}
