/*
 * Applies a battle cry to enemy owners. Start adds the BattleCryRun state and stop removes it.
 * Enemies other than EnemyOrc also have their animator speed set to 2 on start and back to 1 on
 * stop. Owners that are not BaseEnemy get nothing.
 */
using data;
using Enemy;
using game;
using plug;
using so;
using UnityEngine;


namespace buff
{
    public class Buff_OrcCaptainBattleCry: UnstackableBuff
    {
        protected override void OnStartBuff()
        {
            var owner = AGOwner as BaseEnemy;
            if (owner != null)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.AddAbnormal(other.StateType.BattleCryRun);
                if (!(owner is EnemyOrc))
                {
                    owner.animator.AnimatorSpeed(2f);
                }
            }
        }

        protected override void OnStopBuff()
        {
            var owner = AGOwner as BaseEnemy;
            if (owner != null)
            {
                (AGOwner as BaseCharacter)?.StatusContainer.RemoveAbnormal(other.StateType.BattleCryRun);
                if (!(owner is EnemyOrc))
                {
                    // This sets a fixed 1 rather than restoring a saved value, so any other speed
                    // set while the buff ran is replaced.
                    owner.animator.AnimatorSpeed(1f);
                }
            }
        }
    }
}
