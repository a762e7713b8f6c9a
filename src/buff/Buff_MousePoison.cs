/*
 * Adds the MousePoison state to a BaseCharacter owner on start and removes it on stop; the
 * null-conditional cast skips owners of any other type.
 */
using data;
using game;
using plug;
using so;
using UnityEngine;


namespace buff
{
    public class Buff_MousePoison : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.MousePoison);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.MousePoison);
        }
    }
}
