/*
 * Adds the ConstantHeal state to a BaseCharacter owner when the buff starts and removes it on
 * stop; the null-conditional cast skips owners of any other type.
 */
using data;
using game;
using plug;
using so;
using UnityEngine;


namespace buff
{
    public class Buff_MouseHeal : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.ConstantHeal);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.ConstantHeal);
        }
    }
}
