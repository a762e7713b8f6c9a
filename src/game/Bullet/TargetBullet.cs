using plug;
using so;
using UnityEngine;

namespace game.Bullet
{
    /// <summary>
    /// A bullet that follows one damageable. While the target lives the bullet keeps aiming at its
    /// feet or body (data.AimPosition); once it dies the bullet flies on to the last point it
    /// aimed at. On arrival only that target is damaged, and only if still alive.
    /// </summary>
    public class TargetBullet : Bullet
    {
        public Damageable AttackTarget { get; protected set; }

        /// <summary>
        /// Whether the target was alive at the last aim; once false it stays false for the shot.
        /// </summary>
        protected bool isTargetAlive;

        /// <summary>
        /// The point on the living target where the hit shows.
        /// </summary>
        protected Vector3 aliveHitPos;

        /// <summary>
        /// The target is set before BulletPrepare, which may already aim at it.
        /// </summary>
        public T ResetBullet<T>(Vector3 startPos, Vector3 targetPos, Damageable target, Damager damager)
            where T : Bullet
        {
            AttackTarget = target;
            aliveHitPos = targetPos;
            return ResetBullet<T>(startPos, targetPos, damager);
        }

        protected override void BulletPrepare()
        {
            isTargetAlive = AttackTarget != null && AttackTarget.isAlive;
            BulletShot();
        }

        protected override void UpdatePos()
        {
            if (AttackTarget == null || !AttackTarget.isAlive) isTargetAlive = false;
            if (!isTargetAlive) return;
            switch (data.AimPosition)
            {
                case BulletAimType.Feet:
                    targetPos = AttackTarget.go.FeetPos;
                    break;
                case BulletAimType.Body:
                    targetPos = AttackTarget.go.CenterPos;
                    break;
            }

            aliveHitPos = targetPos;
        }

        protected override void HitPoint()
        {
            bulletCauseDamager.TargetBulletHit(AttackTarget);
            HitFxPlay();
        }

        public override void OnPushObj()
        {
            AttackTarget = null;
            isTargetAlive = false;
            base.OnPushObj();
        }
    }
}
