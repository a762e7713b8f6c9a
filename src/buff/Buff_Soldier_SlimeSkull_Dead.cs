/*
 * Declares an unstackable buff that holds a talent 2_1 field and has no overrides.
 */
using UnityEngine;
using buff;
using data;
using so;
using plug;
using game;


namespace buff
{
    public class Buff_Soldier_SlimeSkull_Dead: UnstackableBuff
    {
        private Soldier_Tower_Talent_2_1 talent_2_1;
    }
}
