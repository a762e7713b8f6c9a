using buff;
using data;
using game;
using game.Bullet;
using plug;

namespace tower
{
    /// <summary>
    /// Fires the prism tower's beam at its target. In form 1 a hit blinds the enemy
    /// (Buff_PrismBlind): its own attacks lose Form_1_BlindRate of their hit rate. Form 2 splits
    /// the beam onto the next enemy in range; form 3 hits harder (Prism_Tower).
    /// </summary>
    public class PrismTowerTalentAttacker
    {
        /// <summary>
        /// Form 1: added to a blinded enemy's hit rate, in percent points (a rate of 100 becomes
        /// 70).
        /// </summary>
        public const float Form_1_BlindRate = -30f;

        /// <summary>
        /// Form 3: every hit deals this much more (0.3 is +30%).
        /// </summary>
        public const float Form_3_ExtraDamageRate = 0.3f;

        public int form { get; }

        private readonly Prism_Tower tower;

        public PrismTowerTalentAttacker(Prism_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }

        /// <summary>
        /// One beam at the target, in form 2 a second one at the next enemy.
        /// </summary>
        public void Attack()
        {
            Tower_Damager damager = tower.damager;
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(tower.data.BulletData, tower.shotPoint.position,
                damager.targetAttackPos, damager, OnBulletHit);
            if (form == 2 && damager.Damageables.Count > 1)
            {
                Damageable second = damager.Damageables[1];
                BulletManager.Instance.ShotSkillBullet<TargetBullet>(tower.data.BulletData, tower.shotPoint.position,
                    second.go.CenterPos, second, damager, damager.normalCauseDamager, OnBulletHit);
            }
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            tower.BulletPlayHitCd();
            if (form == 1 && damageable.isAlive)
            {
                (damageable.go as BaseCharacter)?.buffable.AddUnstackableBuff<Buff_PrismBlind>(tower).StartBuff();
            }
        }
    }
}
