using System.Collections.Generic;
using plug;
using UnityEngine;
using UnityEngine.Events;

namespace game.Bullet
{
    /// <summary>
    /// The damage a bullet carries from the one who shot it: the shooter's damager and the cause
    /// it hits with (the normal attack unless a skill gives its own), and who wants to hear of
    /// each damageable it hits.
    /// </summary>
    public class BulletCauseDamager
    {
        private Damager damager;
        private CauseDamager causeDamager;
        private Bullet bullet;
        private UnityAction<Bullet, Damageable> onHit;

        public void SetDamage(Damager damager, Bullet bullet)
        {
            SetDamage(damager, damager.normalCauseDamager, bullet);
        }

        public void SetDamage(Damager damager, CauseDamager causeDamager, Bullet bullet)
        {
            this.damager = damager;
            this.causeDamager = causeDamager;
            this.bullet = bullet;
        }

        public void AddOnHit(UnityAction<Bullet, Damageable> action)
        {
            onHit += action;
        }

        /// <summary>
        /// Damages the target only if it is still alive when the bullet arrives.
        /// </summary>
        public void TargetBulletHit(Damageable target)
        {
            if (target == null || !target.isAlive) return;
            damager.CauseDamage(causeDamager, target);
            onHit?.Invoke(bullet, target);
        }

        /// <summary>
        /// Damages the targets the cause finds within its range of pos, nearest first and no more
        /// than its MaxTargetNum when that is set.
        /// </summary>
        public void AoeBulletHit(Vector3 pos)
        {
            // A splash reaches hitRange around the landing point; a cause with none uses its
            // attack range.
            float range = causeDamager.Parameter.hitRange > 0 ? causeDamager.Parameter.hitRange : causeDamager.FinalAtkRange;
            List<Damageable> targets = causeDamager.FindAttackTargets(pos, range);
            int max = causeDamager.Parameter.MaxTargetNum;
            for (int i = 0; i < targets.Count && (max <= 0 || i < max); i++)
            {
                damager.CauseDamage(causeDamager, targets[i]);
                onHit?.Invoke(bullet, targets[i]);
            }
        }

        /// <summary>
        /// A pooled bullet forgets its shooter and listeners.
        /// </summary>
        public void Clear()
        {
            damager = null;
            causeDamager = null;
            onHit = null;
        }
    }
}
