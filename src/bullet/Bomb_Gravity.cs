/*
 * Drops a bomb straight down onto a target point. ResetBullet places it high above the target with
 * zero velocity and its gravity scale set to its speed. BulletPrepare then times FinishBullet from
 * the free-fall formula. Flight is left entirely to the physics body, and the hit effects and area
 * damage land on the stored target point.
 */
using tool;
using game.Bullet;
using game.manager;
using plug;
using UnityEngine;

namespace bullet
{
    public class Bomb_Gravity : Bullet
    {
        protected Rigidbody2D rb2D;

        protected static Vector3 offset = new Vector3(0, -0.3f, 0);

        protected override void OnAwake()
        {
            base.OnAwake();


            rb2D = GetComponent<Rigidbody2D>();
        }



        public T ResetBullet<T>(Vector3 target, Damager damager, CauseDamager causeDamager) where T : Bullet
        {

            rb2D.gravityScale = speed;
            rb2D.velocity = Vector2.zero;

            targetPos = target;
            moveSpeed.Value = speed;
            bulletCauseDamager.SetDamage(damager, causeDamager, this);
            // The drop always starts at a fixed height of 34, directly above the target's x.
            shotPos = new Vector3(target.x, 34f, 0);

            transform.position = shotPos;

            // BulletPrepare reads shotPos and targetPos, so both must be set first.
            BulletPrepare();
            return this as T;
        }

        protected override void BulletPrepare()
        {
            float dis = (targetPos.y - shotPos.y);
            // This solves d = g t²/2 for t, using the value RealGravity returns, and finishes 0.1s
            // early. For example, with target y 4, dis is -30; with a gravity value of 15, t =
            // sqrt(60/15) = 2, so the bomb finishes at 1.9s.
            float time = Mathf.Sqrt(-2 * dis / rb2D.RealGravity()) - 0.1f;
            this.DelayExecute( time, FinishBullet);
            
            this.LoopDelayExecute(data.flyFxTimes, FlyFxPlay);
        }


        /// <summary>
        /// Left empty so the Rigidbody2D gravity alone moves the bomb.
        /// </summary>
        protected override void UpdateBulletPosition()
        {
        }


        protected override void HitPoint()
        {
            HitFxPlay();
            // Damage uses the target point rather than the bomb's actual position, so any timing
            // drift doesn't shift the blast.
            bulletCauseDamager.AoeBulletHit(this.targetPos);
        }

        protected override void HitFxPlay()
        {
            item.FadeFxPlayer.RandomShadow(this.targetPos);
            item.FxPlayer.PlayFx(hitFx, targetPos)?.Rotate(bulletRotation).FlipX(currentDir.x < 0);
            data.HitClip.PlayClip();
        }
    }
}
