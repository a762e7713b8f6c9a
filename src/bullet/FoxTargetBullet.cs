/*
 * A target bullet that keeps a separate realPos as the centre of its area damage. ResetBullet
 * stores the start, target and realPos, sets speed and damage, and then prepares and fires. While
 * the target lives, UpdatePos refreshes the aim point to its centre, realPos to its RealPos and
 * the hit point by aim type. On hit, area damage is applied at realPos.
 */
using System;
using bullet;
using DG.Tweening;
using game.Bullet;
using plug;
using so;
using tool;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using Object = UnityEngine.Object;

namespace bullet
{
    public class FoxTargetBullet : TargetBullet
    {
        private Vector3 realPos;
        
        public T ResetBullet<T>(Vector3 startPos, Vector3 target,Vector3 realPos, Damager damager) 
            where T : Bullet
        {
            targetPos = target;
            moveSpeed.Value = speed;
            bulletCauseDamager.SetDamage(damager, this);
            shotPos = startPos;
            transform.position = startPos;
            this.realPos = realPos;
            BulletPrepare();
            // The as cast yields null when the caller's T does not match this type.
            return (object)this as T;
        } 
        
        protected override void BulletPrepare()
        {
            base.BulletPrepare();
            // Turns toward the target before firing, so the first frame already faces it.
            UpdateBulletRotation();
            BulletShot();
        }
        //更新目标坐标
        protected override void UpdatePos()
        {
            if (AttackTarget == null || !AttackTarget.isAlive) isTargetAlive = false;
            if (!isTargetAlive) return;
            targetPos = AttackTarget.go.CenterPos;
            realPos = AttackTarget.go.RealPos;
            switch (data.AimPosition)
            {
                case BulletAimType.Feet:
                    // The hit point sits 0.2 below the feet.
                    aliveHitPos = AttackTarget.go.FeetPos - Vector3.up *0.2f;
                    break;
                case BulletAimType.Body:
                    aliveHitPos = AttackTarget.go.CenterPos;
                    break;
            }
        }
        
        protected override void HitPoint()
        {
            HitFxPlay();
            bulletCauseDamager.AoeBulletHit(realPos);
        }
    }

}
