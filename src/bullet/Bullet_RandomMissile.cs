/*
 * A missile that first climbs toward a point 2 units above its launch spot, with steering off.
 * Once within 1 unit of that point it restores the saved target and steers toward it, and the turn
 * rate triples over 3 seconds. It turns in proportion to the cross product of its nose and the
 * target direction. Unlike the base, it applies no random tilt, and its hit deals area damage
 * centred on the missile itself.
 */
using DG.Tweening;
using plug;
using tool;
using UnityEngine;

namespace bullet
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class Bullet_RandomMissile : Bullet_Missile
    {
        private Vector2 randomTime = new Vector2(0.31f, 0.5f);
        private SpriteRenderer body;
        /// <summary>
        /// These offsets are static and shared by every instance.
        /// </summary>
        private static Vector3 offset = new Vector3(0, -0.3f, 0);
        private static Vector3 shadowOffset = new Vector3(0, 0.2f, 0);
        private bool flipX;

        protected override void OnAwake()
        {
            base.OnAwake();
            body = transform.Find("Body").GetComponent<SpriteRenderer>();
            // The authored flip is the baseline; SetCurve keeps or inverts it depending on which
            // side the target is on.
            flipX = body.flipX;
        }

        protected override void SetCurve()
        {
            body.flipX = targetPos.x - shotPos.x > 0 ? flipX : !flipX;
            // The real target is stashed in tempPos while targetPos aims at the climb point.
            tempPos = targetPos;
            stage_1 = true;
            targetPos = transform.position + new Vector3(0, 2f, 0);
            // The condition turns true once the missile is no more than 1 unit from the climb
            // point, and then the real target is restored.
            Mono_Extend.WaitExecute(this, () => !Transform_Extend.DisLongerThan(transform, targetPos, 1f),
                RandomOnComplete);
        }


        private float extraAngleSpeed;

        private void RandomOnComplete()
        {
            targetPos = tempPos;
            stage_1 = false;
            dt = DOTween.To(() => rotaSpeed, x => rotaSpeed = x, rotaSpeed * 3, 3f);
        }

        protected override void UpdateBullet()
        {
            // With steering off in stage 1, the missile keeps whatever heading it had.
            if (!stage_1)
            {
                UpdatePos();
                UpdateBulletRotation();
            }

            UpdateBulletPosition();
        }

        protected override void UpdateBulletRotation()
        {
            Vector2 targetDirection = (targetPos - transform.position).normalized;

            // 计算当前方向与目标方向之间的角度差
            Vector3 cross = Vector3.Cross(transform.up, targetDirection);

            // With unit vectors, cross.z is the sine of the turn angle: 90 degrees to the left
            // with turn rate 3 gives 30 deg/s, and a target straight behind gives almost none.
            rb2D.angularVelocity = cross.z * rotaSpeed * 10;
        }

        protected override void HitFxPlay()
        {
            Vector3 newTargetPos = transform.position + offset; //修改相对位置, 适配不同宽度(伤害碰撞区域是球)的怪物
            //随机贴图差
            item.FadeFxPlayer.RandomShadow(newTargetPos, 0.2f, 2f);
            item.FxPlayer.PlayFx(hitFx, newTargetPos + shadowOffset)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }

        protected override void HitPoint()
        {
            HitFxPlay();
            // Area damage is centred on the missile's own position, not on targetPos.
            bulletCauseDamager.AoeBulletHit(transform.position);
        }
    }
}
