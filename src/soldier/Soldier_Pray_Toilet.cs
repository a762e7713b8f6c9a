/*
 * A summoned soldier that does nothing until it has a flag. When its Melee_Atk state begins, it
 * creates a Soldier_Toilet_Attack aimed at the current enemy and removes itself without a death
 * animation. Outside Melee_Atk, it also removes itself when it is more than 100 units from
 * standTrans.
 */
using Enemy;
using plug;
using tool;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_Pray_Toilet : SummonSoldier
    {
        protected override void SetDamager()
        {
            iDamage = new DamagerRealize(this, TempParameter.damagerParameter);
            meleeDamager = new plug.Soldier_Toilet_Damager(iDamage, this);
        }
        protected override void OnUpdate()
        {
            if (flag == null)
                return;

            base.OnUpdate();
        }
        protected override void CheckEnemyToFar()
        {
            if (soldierState == SoldierState.Melee_Atk)
                return;

            if (transform.DisLongerThan(standTrans, 100))
                DieWithOutDeadAnim();
        }

        public override void AnimatorStateEnter()
        {
            if (soldierState == SoldierState.Melee_Atk)
                Push();
        }

        private void Push()
        {
            // With no enemy it stays alive and keeps its current state.
            if (meleeDamager.attackEnemy == null)
                return;

            Soldier_Toilet_Attack.Load().Init(this, meleeDamager.attackEnemy);

            DieWithOutDeadAnim();
        }
    }
}
