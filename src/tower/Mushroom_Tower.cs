/*
 * Runs an area magic tower that fires parabola bullets at the damager's target from the shot
 * point. When a bullet completes, the tower runs BulletPlayHitCd. Its upgrade price comes from the
 * first next-tier entry of its basic tower data.
 */
using DG.Tweening;
using game;
using game.Bullet;
using other;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 蘑菇魔法炮塔
    /// </summary>
    public class Mushroom_Tower : BaseTower, IBasic_Tower, MagicAoeTower
    {
        public Basic_TowerData basicTowerData => data as Basic_TowerData;

        public override int NextCoin => basicTowerData.Next_Tower_1.Parameter.price;

        protected override void DamagerInit()
        {
            // Unlike the Durian tower, this DamagerRealize is built with a reference to the tower
            // as well as the damage parameters.
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Parabola_Damager(realize, this);
        }

        protected override void Attack()
        {
            Class_Singleton<game.Bullet.BulletManager>.Instance.Shot_ParabolaBullet(data.BulletData, shotPoint.position, damager.targetAttackPos, damager)
                .AddBulletComplete((b) => { BulletPlayHitCd(); });
        }
    }
}
