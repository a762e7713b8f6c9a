/*
 * Reuses the attack variant of the power-point skill without any change.
 */
using System;
using UnityEngine;

namespace so
{
    [Serializable]
    public class Skill_Hero_Hammer_2_Level_4:Hammer_Power_Atk_Skill
    {
        
    }
}
