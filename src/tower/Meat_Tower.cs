/*
 * Runs a basic single-target magic tower that reuses the archer animation controller and its
 * two-direction facing. Each attack fires a TargetBullet from the shot point at the damager's
 * target through the BulletManager singleton. The bullet gets OnBulletHit as its hit callback.
 */
using game;
using game.Bullet;
using other;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 嘲讽塔
    /// </summary>
    public class Meat_Tower : BaseTower, IBasic_Tower, MagicSingleTower
    {
        public Basic_TowerData basicTowerData => data as Basic_TowerData;

        public override int NextCoin => basicTowerData.Next_Tower_1.Parameter.price;

        protected override void TowerAnimInit()
        {
            animator = new Archer_Tower_AnimController(this);
        }

        protected override void FaceTo()
        {
            // The index is 0 when the tower's x is greater than the target's x, and 1 otherwise.
            int index = transform.position.x > damager.targetAttackPos.x ? 0 : 1;
            (animator as Archer_Tower_AnimController)?.SetDir(index);
        }

        protected override void Attack()
        {
            // The cast requires the damager to be a ColliderAttackEnemyDamager; otherwise it
            // throws InvalidCastException.
            Class_Singleton<game.Bullet.BulletManager>.Instance.ShotTargetEnemy<TargetBullet>(data.BulletData, shotPoint.position, damager.targetAttackPos, (ColliderAttackEnemyDamager)damager, OnBulletHit);
        }
    }
}
