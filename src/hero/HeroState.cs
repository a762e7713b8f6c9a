/*
 * Hero states: Idle through Born take 0–7, then the variant idles and attacks take 8–13.
 */
using UnityEngine;


namespace hero
{
    public enum HeroState
    {
        Idle,
        Ranged_Atk,
        Skill_1,
        Skill_2,
        Skill_3,
        TeleOut,
        TeleIn,
        Born,

        Idle_1,
        Idle_2,
        Idle_3,
        Attack_1,
        Attack_2,
        Attack_3,

    }
}
