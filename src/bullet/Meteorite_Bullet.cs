/*
 * A meteor that falls at 45 degrees onto a target point, mirrored for left or right. BulletPrepare
 * moves the start along the slant from a point 20 units up above the target, faces it along the
 * fall and schedules FinishBullet after distance divided by speed. It then runs the base prepare.
 * Impact depends on that timer, not on a collision.
 */
using System;
using so;
using tool;
using UnityEngine;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;

namespace bullet
{
    public class Meteorite_Bullet : game.Bullet.Bullet
    {
        protected static Vector3 offset = new Vector3(0, -0.3f, 0);
        private Transform tailPoint;
        [SerializeField] private FxData fadeFx;
        protected override void OnAwake()
        {
            base.OnAwake();
            tailPoint = transform.Find("TailPoint");
        }

        private bool toRight;

        public  T ResetBullet<T>(Vector3 target, bool toRight, plug.Damager damager) where T : game.Bullet.Bullet
        {
            this.toRight = toRight;
            // The start given here is directly above the target; BulletPrepare replaces shotPos
            // and position with the slanted start.
            return base.ResetBullet<T>(new Vector3(target.x, 20, 0), target, damager);
        }
        protected override void BulletPrepare()
        {
            // Both branches overwrite this value; negative scale mirrors the sprite for a leftward
            // fall.
            var angleA = 45.0f;
            if (toRight)
            {
                angleA = 45.0f;
                transform.localScale = new Vector3(1f, 1f, 1f);    
            }
            else
            {
                angleA = -45.0f;
                transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            Vector3 start = new Vector3(targetPos.x,20,0);
            
            Vector3 newStart = GetFallPoint(targetPos, start, angleA);
            // Example: a slant of about 28.28 at speed 10 lands after about 2.83 seconds.
            float flyTime = Vector3.Distance(targetPos, newStart) / speed;
            shotPos = newStart;
            transform.position = newStart;
            transform.rotation = Quaternion.Euler(0, 0, angleA);
            Mono_Extend.DelayExecute(this, flyTime, FinishBullet);
            base.BulletPrepare();
        }
        private Vector3 GetFallPoint(Vector3 target, Vector3 start, float angleA)
        {
            // Dividing by cos keeps the start's height at start.y when the direction is up turned
            // by angleA: with distance 20 at 45 degrees, h is about 28.28, which is 20 up and 20
            // across.
            float distance = Vector3.Distance(target,start);
            float rad = angleA *Mathf.Deg2Rad;
            var h = distance / Mathf.Cos(rad);
            return target + VectorThing.Rota2DAxis(Vector3.up, angleA) * h;
        }
        protected override void FlyFxPlay()
        {
            var value = Random.Range(-90,90);
            item.FadeFxPlayer.PlayFadeFx(flyFx, transform.position,1.1f,0.1f)?.Rotate(transform.localEulerAngles.z+value).FlipX(currentDir.x < 0);
        }

        protected override void HitFxPlay()
        {
            // Impact effects sit 0.3 below the target.
            item.FadeFxPlayer.PlayFadeFx(fadeFx, targetPos + offset,0.2f, 2);
            item.FxPlayer.PlayFx(hitFx,targetPos + offset)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }
    }
}
