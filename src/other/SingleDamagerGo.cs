/*
 * Scene object that carries one collider-based damager. SetDamager builds it from the given
 * parameters with target finding turned off. Damager returns null until SetDamager has been
 * called.
 */
using plug;
using soldier;
using UnityEngine;

namespace other
{
    public class SingleDamagerGo : SceneGo
    {
        ColliderAttackEnemyDamager colliderAttackEnemyDamager;

        public Damager Damager => colliderAttackEnemyDamager;

        public void SetDamager(DamagerParameter damagerParameter)
        {
            DamagerRealize damagerRealize = new DamagerRealize(this, damagerParameter);
            colliderAttackEnemyDamager = new ColliderAttackEnemyDamager(damagerRealize, this, transform);
            colliderAttackEnemyDamager.CanFindTarget(false);
        }
    }
}
