/*
 * WoodPile variant that takes its damage parameters from another enemy, hides its HP bar, and does
 * nothing in DelayDead.
 */
using plug;
using UnityEngine;

namespace Enemy
{
    public class IdleMushroom : WoodPile
    {
        public void ResetParamater(BaseEnemy enemy)
        {
            enemyDamageable.ResetParameter(enemy);
            enemyDamageable.BaseDamageableHandle.worldHpBar.HideHpBar();
        }

        protected override void DelayDead()
        {
        }
    }
}
