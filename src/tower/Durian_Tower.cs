/*
 * Runs an area physical tower that fires parabola bullets at the damager's target from the shot
 * point. When a bullet completes, the tower runs BulletPlayHitCd. Its upgrade price comes from the
 * first next-tier entry of its basic tower data.
 */
using game;
using other;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 榴莲炮塔
    /// </summary>
    public class Durian_Tower : BaseTower, IBasic_Tower, PhysicalAoeTower
    {
        public Basic_TowerData basicTowerData => data as Basic_TowerData;

        public override int NextCoin => basicTowerData.Next_Tower_1.Parameter.price;

        protected override void DamagerInit()
        {
            // The DamagerRealize here is built from the damage parameters alone, without a
            // reference to the tower.
            DamagerRealize realize = new DamagerRealize(this.tempParameter.damagerParameter);
            damager = new Tower_Parabola_Damager(realize, this);
        }

        protected override void Attack()
        {
            // The completion callback is registered on the bullet returned by Shot_ParabolaBullet.
            Class_Singleton<game.Bullet.BulletManager>.Instance.Shot_ParabolaBullet(data.BulletData, shotPoint.position, damager.targetAttackPos, damager)
                .AddBulletComplete((b) => { BulletPlayHitCd(); });
        }
    }
}
