/*
 * Homing missile with two stages. At launch it takes a random tilt and flies straight along
 * transform.up for 0.3 seconds; during that time stage_1 blocks the base push condition and no
 * steering happens. After that, each update turns it toward the target through an angular velocity
 * proportional to the heading error, and a tween triples the turn rate over 3 seconds. While the
 * target is alive the aim point follows it, set to the feet or the centre by the aim type; once
 * the target is gone the last aim point is kept. Returning it to the pool clears the stage and
 * kills the tween.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using game.Bullet;
using plug;
using UnityEngine;
using UnityEngine.Events;

namespace bullet
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class Bullet_Missile : TargetBullet
    {
        [SerializeField] private float rotaOffset = 0;
        protected Rigidbody2D rb2D;
        protected Vector3 tempPos;
        /// <summary>
        /// True during the straight launch stage, when steering is off and push is blocked.
        /// </summary>
        protected bool stage_1;
        protected float oriRota;
        /// <summary>
        /// Kept so the turn-rate tween can be killed when the missile is pooled.
        /// </summary>
        protected TweenerCore<float, float, FloatOptions> dt;
        protected float rotaSpeed { get; set; }

        protected override void OnAwake()
        {
            base.OnAwake();
            rb2D = GetComponent<Rigidbody2D>();
            oriRota = transform.eulerAngles.z;
        }


        protected override void BulletPrepare()
        {
            // UpdatePos can only turn this off, so a target lost once stays lost for the rest of
            // the flight.
            isTargetAlive = AttackTarget != null && AttackTarget.isAlive;
            rotaSpeed = data.paramater.rotaSpeed;
            SetCurve();
            BulletShot();
        }

        protected virtual void SetCurve()
        {
            stage_1 = true;
            // The integer overload gives a whole-degree tilt from -60 to 59.
            transform.localRotation = Quaternion.Euler(0,0,UnityEngine.Random.Range(-60,60));
            Mono_Extend.DelayExecute(this,0.3f,OnComplete);
        }

        protected override bool PushBulletCondition()
        {
            return base.PushBulletCondition() && !stage_1;
        }

        protected void OnComplete()
        {
            stage_1 = false;
            // Tweens from the current value: a turn rate of 2 reaches 6 after 3 seconds.
            dt = DOTween.To(() => rotaSpeed, x => rotaSpeed = x, rotaSpeed * 3, 3f);
        }

        protected override void UpdateBullet()
        {
            // Thrust is applied in every stage; only tracking and steering wait for stage 1 to
            // end.
            UpdateBulletPosition();
            if (!stage_1)
            {
                UpdatePos();
                UpdateBulletRotation();
            }
        }

        protected override void UpdatePos()
        {
            if (AttackTarget == null || !AttackTarget.isAlive) isTargetAlive = false;
            if (!isTargetAlive) return;
            targetPos = AttackTarget.go.CenterPos;
            switch (data.AimPosition)
            {
                case so.BulletAimType.Feet:
                    targetPos = AttackTarget.go.FeetPos;
                    break;
                case so.BulletAimType.Body:
                    targetPos = AttackTarget.go.CenterPos;
                    break;
            }
        }

        protected override void UpdateBulletPosition()
        {
            // Speed scales with the fixed step: FinalValue 5 at 0.02 s gives 1 unit/s along the
            // nose, so turning the body steers the path.
            rb2D.velocity = transform.up * (moveSpeed.FinalValue * Time.fixedDeltaTime * 10);
        }

        protected override void UpdateBulletRotation()
        {
            // targetAngle is the current heading and currentAngle is the wanted one; subtracting
            // 90 turns the atan2 angle into a heading for an upward-facing sprite.
            Vector2 direction = ((Vector2)targetPos - (Vector2)transform.position).normalized;
            float targetAngle = transform.eulerAngles.z;
            float currentAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90f;
            float angleDifference = Mathf.DeltaAngle(targetAngle, currentAngle);
            
            // DeltaAngle stays within -180..180; an error of -90 degrees with turn rate 2 gives
            // -180 deg/s.
            rb2D.angularVelocity = angleDifference * rotaSpeed;
        }

        protected override void FlyFxPlay()
        {
            // The trail rotation gets a random extra of -90 to 89 degrees per puff.
            var value = UnityEngine.Random.Range(-90, 90);
            item.FadeFxPlayer.PlayFadeFx(flyFx, transform.position, 1.1f, 0.1f)?.Rotate(transform.localEulerAngles.z + value)
                .FlipX(currentDir.x < 0);
        }

        protected override void HitFxPlay()
        {
            item.FxPlayer.PlayFx(hitFx, targetPos)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }

        public override void OnPushObj()
        {
            stage_1 = false;
            // Killing the tween stops it from changing the turn rate of a pooled or reused
            // missile.
            dt?.Kill();
            base.OnPushObj();
        }
    }
}
