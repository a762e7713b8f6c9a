/*
 * Description wraps ExtraDamageValue in strings[0] and strings[1]; strings needs at least two
 * entries.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Witch_1_Level_2:DamageValueSkill
    {
        public override string Description => $"{strings[0]}{ExtraDamageValue}{strings[1]}";
    }
}
