/*
 * Adds nothing to ChargeSkill; level six only gets its own serializable type.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Witch_1_Level_6:ChargeSkill
    {
    }
}
