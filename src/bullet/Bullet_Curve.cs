/*
 * Fires a homing bullet in two stages. SetCurve first launches it straight along a given angle for
 * 0.3s, during which it only moves and cannot be pushed. OnComplete then starts steering and
 * tweens the turn rate to three times its value over 3 seconds. Each update sets velocity along
 * the bullet's up axis and angular velocity toward targetPos, which UpdatePos refreshes while the
 * target lives. The trail is detached on hit and reattached in BulletPrepare.
 */
using System;
using tool;
using DG.Tweening;
using DG.Tweening.Core;
using item;
using game.Bullet;
using game.manager;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace bullet
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class Bullet_Curve : TargetBullet
    {
        protected Rigidbody2D rb2D;

        protected Vector3 tempPos;

        protected bool stage_1;
        protected float oriRota;
        protected float rotaSpeed { get; set; }

        /// <summary>
        /// This holds the turn-rate tween so OnPushObj can kill it.
        /// </summary>
        protected TweenerCore<float, float, DG.Tweening.Plugins.Options.FloatOptions> dt;

        protected override void OnAwake()
        {
            base.OnAwake();
            rb2D = GetComponent<Rigidbody2D>();
            oriRota = transform.eulerAngles.z;
        }


        protected override void BulletPrepare()
        {
            // This reclaims the trail that HitFxPlay detached, and clears leftover points from the
            // previous flight.
            trail.transform.SetParent(transform);
            trail.transform.localPosition = Vector3.zero;
            trail.transform.localRotation = Quaternion.identity;
            trail.Clear();
            
            isTargetAlive = AttackTarget is {isAlive:true};

            // The turn rate is restored from data on every reuse, undoing the earlier tween.
            rotaSpeed = data.paramater.rotaSpeed;
        }

        public void SetCurve(float angle)
        {
            stage_1 = true;
            transform.localRotation = Quaternion.Euler(0, 0, angle);
            this.DelayExecute(0.3f, OnComplete);
            BulletShot();
        }


        protected override bool PushBulletCondition()
        {
            // While still in the straight launch stage, the bullet cannot be returned to the pool.
            return base.PushBulletCondition() && !stage_1;
        }

        protected void OnComplete()
        {
            stage_1 = false;
            this.dt = DOTween.To(() => { return this.rotaSpeed; }, x => { this.rotaSpeed = x; }, this.rotaSpeed * 3f, 3);
        }

        protected override void UpdateBullet()
        {
            UpdateBulletPosition();
            if (stage_1) return;
            UpdatePos();
            UpdateBulletRotation();
        }


        /// <summary>
        /// 更新子彈追尾位置
        /// </summary>
        protected override void UpdatePos()
        {
            if (AttackTarget is not {isAlive:true})
            {
                isTargetAlive = false;
            }
            // Once the target dies, the flag stays false and targetPos freezes at its last value,
            // so the bullet keeps flying toward that point.
            if (!isTargetAlive) return;


            targetPos = AttackTarget.go.CenterPos;

            switch (data.AimPosition)
            {
                case BulletAimType.Feet:
                    targetPos = AttackTarget.go.FeetPos;
                    break;
                case BulletAimType.Body:
                    targetPos = AttackTarget.go.CenterPos;
                    break;
            }
        }

        protected override void UpdateBulletPosition()
        {
            // For example, a FinalValue of 50 with a 0.02 fixed step gives 50 × 0.02 × 10 = 10
            // units/s.
            rb2D.velocity = transform.up * moveSpeed.FinalValue * Time.fixedDeltaTime * 10;
        }

        protected override void UpdateBulletRotation()
        {

            // 計算旋轉方向
            Vector2 dir = ((Vector2) targetPos - (Vector2) transform.position).normalized;
            float vz = transform.eulerAngles.z;
            // The -90 converts the atan2 angle to the up-facing frame. For a target to the right,
            // aimDir is -90.
            var aimDir = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg - 90;
            float angle = Mathf.DeltaAngle(vz, aimDir);
            // DeltaAngle gives the signed shortest turn in [-180, 180]. So a -90 gap with
            // rotaSpeed 2 spins the bullet at -180°/s, which is clockwise.
            rb2D.angularVelocity = angle * rotaSpeed;
        }

        protected override void FlyFxPlay()
        {
            // With int arguments this range is -90 to 89.
            float ran = UnityEngine.Random.Range(-90, 90);

            FadeFxPlayer.PlayFadeFx(flyFx, transform.position, 1.1f, 0.1f)?.Rotate(transform.localEulerAngles.z + ran)
                .FlipX(currentDir.x < 0);
        }

        protected override void HitFxPlay()
        {
            // The trail is moved out of the bullet so it can fade after the bullet is pooled.
            trail.transform.SetParent(GameManager.Instance.GameStuffs);
            FxPlayer.PlayFx(hitFx, targetPos)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }


        public override void OnPushObj()
        {
            stage_1 = false;
            dt?.Kill();
            base.OnPushObj();
        }

        /// <summary>
        /// Empty because trail handling lives in BulletPrepare and HitFxPlay.
        /// </summary>
        public override void ResetTrailEffect()
        {
        }
    }
}
