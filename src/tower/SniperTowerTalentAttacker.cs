using data;
using game.Bullet;
using plug;

namespace tower
{
    /// <summary>
    /// Fires the sniper tower's shot at the target Tower_Sniper_Damager chose by form: form 1 the
    /// enemy with the least hp, form 3 the one with the most physical defence. Form 2 hits the
    /// weakened harder and the healthy softer (the two numbers below).
    /// </summary>
    public class SniperTowerTalentAttacker
    {
        /// <summary>
        /// Form 2: an enemy at or below this share of its max hp counts as weakened.
        /// </summary>
        public const float Form_2_HpRate = 0.5f;

        /// <summary>
        /// Form 2: a weakened enemy takes this much more, any other this much less.
        /// </summary>
        public const float Form_2_ExtraDamageRate = 0.5f;

        public int form { get; }

        private readonly Sniper_Tower tower;

        public SniperTowerTalentAttacker(Sniper_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }

        /// <summary>
        /// Called from the attack clip: one shot at the chosen target.
        /// </summary>
        public void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(tower.data.BulletData, tower.shotPoint.position,
                tower.damager.targetAttackPos, tower.damager, OnBulletHit);
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            tower.BulletPlayHitCd();
        }
    }
}
