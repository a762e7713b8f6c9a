/*
 * Stackable burn from magic tower talent 1_1. BuffDataChange fills the damage parameters from the
 * talent: a fixed damage per tick, a one-second frequency and the talent's time as duration. When
 * the talent is absent, the parameters are left untouched. Start adds Burn on enemy owners, and
 * stop removes it only when one stack is counted.
 */
using so;
using game;
using plug;
using UnityEngine;
using tower;
using data;

namespace buff
{
    public class Buff_Pyroblast_Burning : StackableBuff
    {
        private Magic_Tower_Talent_1_1 talent_1_1;

        protected override void BuffDataChange()
        {
            talent_1_1 = SingletonSo<GameSetting>.Instance.magicTowerTalentTreeData.GetTalent_1_1();
            if (talent_1_1 == null) return;
            // Min and max are set to the same value, so each tick deals exactly the talent damage.
            buffData.DamagerBuffParameter.MinAtk = talent_1_1.Damage;
            buffData.DamagerBuffParameter.MaxAtk = talent_1_1.Damage;
            buffData.DamagerBuffParameter.isOnce = false;
            buffData.DamagerBuffParameter.isLoop = false;
            buffData.DamagerBuffParameter.Frequency = 1f;
            buffData.DamagerBuffParameter.Duration = talent_1_1.Time;
        }

        protected override void OnStartBuff()
        {
            (AGOwner as Enemy.BaseEnemy)?.StatusContainer.AddAbnormal(other.StateType.Burn);
        }

        protected override void OnStopBuff()
        {
            var m_enemy = AGOwner as BaseCharacter;
            if (m_enemy!=null)
            {
                // Burn is removed only when the count is 1 at stop time, so the state stays while
                // other burning stacks are still listed.
                if (m_enemy.buffable.GetStackableBuffCount<Buff_Pyroblast_Burning>()==1)
                {
                    (AGOwner as Enemy.BaseEnemy)?.StatusContainer.RemoveAbnormal(other.StateType.Burn);
                }
            }
        }
    }
}
