/*
 * Adds the Ice state to enemy owners on start and removes it on stop; the null-conditional cast
 * skips owners that are not enemies.
 */
using data;
using game;
using plug;
using so;
using UnityEngine;


namespace buff
{
    public class Buff_Slime_Dead_Ice : UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            (AGOwner as Enemy.BaseEnemy)?.StatusContainer.AddAbnormal(other.StateType.Ice);
        }

        protected override void OnStopBuff()
        {
            (AGOwner as Enemy.BaseEnemy)?.StatusContainer.RemoveAbnormal(other.StateType.Ice);
        }
    }
}
