/*
 * Declares an unstackable buff type with no overrides or members of its own.
 */
using UnityEngine;


namespace buff
{
    public class Buff_RedWereWolfHealBuff : UnstackableBuff
    {
    }
}
