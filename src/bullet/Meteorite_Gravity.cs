/*
 * A physics-driven meteor that free-falls onto its target from height 34. ResetBullet sets
 * gravityScale to speed, sets damage and the target, and then calls BulletPrepare. BulletPrepare
 * picks a random 30 to 59 degree slant to one side, shifts the start along it, and gives a
 * horizontal velocity that covers the x gap in exactly the free-fall time of the vertical drop.
 * FinishBullet is scheduled at that time and the trail effect repeats while it flies. The hit
 * deals area damage at targetPos.
 */
using System;
using tool;
using UnityEngine;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;

namespace bullet
{
    public class Meteorite_Gravity : Bomb_Gravity
    {
        private Transform tailPoint;
        protected override void OnAwake()
        {
            base.OnAwake();
            tailPoint = transform.Find("TailPoint");
        }
        private bool toRight;
        
        public T ResetBullet<T>(Vector3 target, bool toRight, plug.Damager damager, plug.CauseDamager causeDamager) where T : game.Bullet.Bullet
        {
            // gravityScale has to be set before BulletPrepare, which reads the effective gravity
            // to compute the fall time.
            rb2D.gravityScale = speed;
            rb2D.velocity = Vector2.zero;
            this.toRight = toRight;
            targetPos = target;
            moveSpeed.Value = speed;
            bulletCauseDamager.SetDamage(damager, causeDamager, this);
            shotPos = new Vector3(target.x,34,0);
            transform.position = shotPos;
            BulletPrepare();
            return (object)this as T;
        }

        protected override void BulletPrepare()
        {
            // The integer overload gives whole-degree slants of 30 to 59, or -60 to -31 for a
            // leftward fall.
            var angleA = 45.0f;
            if (toRight)
            {
                angleA = Random.Range(30,60);
                transform.localScale = new Vector3(1f, 1f, 1f);    
            }
            else
            {
                angleA = Random.Range(-60,-30);
                transform.localScale = new Vector3(-1f, 1f, 1f);
            }
            Vector3 start = new Vector3(targetPos.x,34,0);
            
            Vector3 newStart = GetFallPoint(targetPos, start, angleA);
            
            //计算x位置
            float distanceX = targetPos.x - newStart.x;
            // The drop starts from rest vertically; for example, a height of 34 under gravity 17
            // takes sqrt(68 / 17) = 2 seconds.
            float distanceY = start.y - targetPos.y;
            float fallTime = CalculateFallTime(distanceY, tool.Transform_Extend.RealGravity(rb2D));
            
            // Example: an x gap of -20 over 2 seconds gives -10 units/s.
            float velocity = (distanceX / fallTime) ;
            shotPos = newStart;
            transform.position = newStart;
            transform.rotation = Quaternion.Euler(0, 0, angleA);
            rb2D.velocity = new Vector2(velocity, 0);
            // Impact follows this timer, so the hit happens at fallTime even if the physics path
            // drifts.
            Mono_Extend.DelayExecute(this, fallTime , FinishBullet);
            Mono_Extend.LoopDelayExecute(this, data.flyFxTimes, FlyFxPlay);
        }
        private float CalculateFallTime(float h, float g)
        {
            // A height or gravity of zero or less logs an error and returns 0.
            if (h <= 0 || g <= 0)
            {
                Debug.LogError("高度和重力必须是正数！");
                return 0.0f;
            }

            // From h = g·t²/2 with no starting vertical speed.
            return Mathf.Sqrt((2 * h) / g);
        }
        
        
        private Vector3 GetFallPoint(Vector3 target, Vector3 start, float angleA)
        {
            float distance = Vector3.Distance(target,start);
            float rad = angleA *Mathf.Deg2Rad;
            var h = distance / Mathf.Cos(rad);
            return target + VectorThing.Rota2DAxis(Vector3.up, angleA) * h;
        }
        private void DrawPoint(Vector3 target, Vector3 start, Vector3 newStart)
        {
            Debug.DrawLine(target,start,Color.green);
            Debug.DrawLine(newStart,start,Color.red);
            Debug.DrawLine(target,newStart,Color.blue);
        }
        protected override void HitPoint()
        {
            HitFxPlay();
            bulletCauseDamager.AoeBulletHit(targetPos);
        }
        
        protected override void FlyFxPlay()
        {
            // The trail spawns at the TailPoint child and is flipped when the meteor is mirrored.
            item.FxPlayer.PlayFx(flyFx, tailPoint)?.Rotate(bulletRotation).FlipX(transform.localScale.x < 0);
        }

        protected override void HitFxPlay()
        {
            item.FadeFxPlayer.RandomShadow(targetPos + offset, 0.2f, 3);
            item.FxPlayer.PlayFx(hitFx,targetPos + offset)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }
    }
}
