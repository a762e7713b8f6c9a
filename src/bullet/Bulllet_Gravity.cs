/*
 * A strike that hovers 3 units above the target's feet and then lands with no physical fall.
 * Gravity and speed are zeroed, and the body follows the target's feet each fixed step until the
 * drop. After 0.92 seconds Drop runs: it damages the target directly, plays the effects, reports
 * completion and returns the object to the pool.
 */
using game.Bullet;
using plug;
using UnityEngine;

namespace bullet
{
    public class Bulllet_Gravity : TargetBullet
    {
        protected Rigidbody2D rb2D;
        private Animator animator;
        protected bool isDrop;
        protected Vector3 offset = new Vector3(0, 3f, 0);

        protected override void OnAwake()
        {
            base.OnAwake();
            animator = GetComponent<Animator>();
            rb2D = GetComponent<Rigidbody2D>();
        }

        protected override void BulletPrepare()
        {
            isDrop = false;
            transform.position = targetPos + offset;
            rb2D.velocity = Vector2.zero;
            rb2D.gravityScale = 0;
            moveSpeed.Value = 0;
            // The condition passed here is true once the target exists but is dead;
            // UpdateBulletPosition is handed over as the per-step action.
            Mono_Extend.WaitFixedExecute(this, () => AttackTarget != null && !AttackTarget.isAlive, null,
                UpdateBulletPosition);
            // The drop comes on this fixed timer whether or not the target still lives.
            Mono_Extend.DelayExecute(this, 0.92f, Drop);
        }

        public void Drop()
        {
            isDrop = true;
            FinishBullet();
        }

        protected override void UpdateBulletPosition()
        {
            // With no target, both the aim point and the position stay as they were.
            if (AttackTarget == null) return;
            targetPos = AttackTarget.go.FeetPos;
            if (!isDrop)
            {
                transform.position = targetPos + offset;
            }
        }

        protected override void FinishBullet()
        {
            // Single-target damage with no area check.
            bulletCauseDamager.TargetBulletHit(AttackTarget);
            HitFxPlay();
            BulletComplete?.Invoke(this);
            ReleaseObj();
        }

        protected override void HitFxPlay()
        {
            // Raises the stored aim point by 0.5, so the effects and shadow appear half a unit
            // above the feet.
            targetPos += new Vector3(0, 0.5f, 0);
            item.FadeFxPlayer.RandomShadow(targetPos, 0.2f, 2f);
            item.FxPlayer.PlayFx(hitFx, targetPos)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }
    }
}
