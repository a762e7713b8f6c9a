/*
 * Soldier with a limited lifetime. ComponentInit copies data.DeadTime before base setup, and
 * subclasses such as Soldier_Witch_Minion add to it. Each OnPopObj schedules ImiDie after that
 * time.
 */
using game.manager;

using UnityEngine;

namespace soldier
{
    /// <summary>
    /// 仅生存一段时间的召唤物
    /// </summary>
    public class SummonSoldier : BaseSoldier
    {
        protected float DeadTime;

        protected override void ComponentInit()
        {
            DeadTime = data.DeadTime;
            base.ComponentInit();
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            this.DelayExecute(DeadTime, () =>
            {
                soldierDamageable.ImiDie();
            });
        }
    }
}
