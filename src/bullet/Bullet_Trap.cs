/*
 * A homing projectile that steers from the first frame, with no straight launch stage. Each update
 * it sets its velocity along its nose, refreshes the aim point and turns by the cross product of
 * nose and target direction, capped at 180 deg/s. It stops turning within 0.1 units of the target,
 * and 0.3 seconds after launch a tween triples its turn rate over 3 seconds. The Body child is
 * counter-rotated so the sprite does not spin with the root. A hit deals area damage at the
 * projectile's position, and the hit sound plays only when the target was still alive.
 */
using DG.Tweening;
using game.Bullet;
using plug;
using UnityEngine;

namespace bullet
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class Bullet_Trap : TargetBullet
    {
        protected Rigidbody2D rb2D;
        protected bool stage_1;
        protected float rotaSpeed { get; set; }
        private SpriteRenderer body;
        
        protected override void OnAwake()
        {
            base.OnAwake();
            rb2D = GetComponent<Rigidbody2D>();
            body = transform.Find("Body").GetComponent<SpriteRenderer>();
        }

     

        protected override void BulletPrepare()
        {
            isTargetAlive = AttackTarget != null && AttackTarget.isAlive ;
            rotaSpeed = data.paramater.rotaSpeed;
            SetCurve();
            BulletShot();
        }

        protected virtual void SetCurve()
        {
            // The turn rate stays at its base value for the first 0.3 seconds.
            Mono_Extend.DelayExecute(this,0.3f,OnComplete);
        }
        
        private void OnComplete()
        {
            DOTween.To(() => rotaSpeed, x => rotaSpeed = x, rotaSpeed * 3, 3f);
        }

        protected override bool PushBulletCondition()
        {
            return base.PushBulletCondition() && !stage_1 ;
        }
        
        protected override void UpdateBullet()
        {
            UpdateBulletPosition();
            UpdatePos();
            UpdateBulletRotation();
            
        }

        protected override void UpdateBulletPosition()
        {
            rb2D.velocity = transform.up * (moveSpeed.FinalValue * Time.fixedDeltaTime * 10);

        }

        protected override void UpdateBulletRotation()
        {
            // A distance under 0.1 units is treated as arrived, which also avoids normalising a
            // near-zero vector.
            if ((targetPos - transform.position).sqrMagnitude>0.01f)
            {
                Vector2 targetDirection = (targetPos - transform.position).normalized;

                // 计算当前方向与目标方向之间的角度差
                Vector3 cross = Vector3.Cross(transform.up, targetDirection);

                // 计算角度差并更新状态.
                rb2D.angularVelocity = Mathf.Clamp(cross.z * rotaSpeed * 10, -180, 180);
            }
            else
            {
                rb2D.angularVelocity = 0;
            }
            
            // Cancels the root's rotation so the Body sprite keeps a fixed orientation.
            body.transform.localRotation = Quaternion.Euler(0,0,-transform.localEulerAngles.z);
        }

        protected override void FlyFxPlay()
        {
            // The fly effect is attached to this transform, so it moves with the projectile.
            item.FxPlayer.PlayFx(flyFx, transform)?.Rotate(transform.localEulerAngles.z).FlipX(currentDir.x < 0);
        }

        protected override void HitPoint()
        {
            HitFxPlay();
            bulletCauseDamager.AoeBulletHit(transform.position);
        }
        
        protected override void HitFxPlay()
        {
            //刺中目标
            if (isTargetAlive)
            {
                // A live target gets the effect at its hit point plus the hit sound; a dead one
                // gets the effect only, at the projectile.
                item.FxPlayer.PlayFx(hitFx, aliveHitPos)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
                data.HitClip.PlayClip();
            }
            else
            {
                item.FxPlayer.PlayFx(hitFx, transform.position)?.Rotate(bulletRotation)
                    .FlipX(currentDir.x < 0);
            }
        }

    }
}
