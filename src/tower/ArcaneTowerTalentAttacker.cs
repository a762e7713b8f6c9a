using data;
using game.Bullet;
using plug;

namespace tower
{
    /// <summary>
    /// Fires the arcane tower's bolt at its target by form: form 1 hits harder and form 3 reaches
    /// farther (both in Tower_Arcane_Damager); in form 2 each hit leaps on to the nearest other
    /// enemy within Form_2_ChainRange of the one hit, which takes a normal hit too.
    /// </summary>
    public class ArcaneTowerTalentAttacker
    {
        /// <summary>
        /// Form 1: every hit deals this much more (0.2 is +20%).
        /// </summary>
        public const float Form_1_ExtraDamageRate = 0.2f;

        /// <summary>
        /// Form 2: how far from the enemy hit the bolt leaps.
        /// </summary>
        public const float Form_2_ChainRange = 2f;

        /// <summary>
        /// Form 3: added to the attack range.
        /// </summary>
        public const float Form_3_ExtraRange = 1f;

        public int form { get; }

        private readonly Arcane_Tower tower;

        public ArcaneTowerTalentAttacker(Arcane_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }

        /// <summary>
        /// Called from the attack clip: one bolt at the target.
        /// </summary>
        public void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(tower.data.BulletData, tower.shotPoint.position,
                tower.damager.targetAttackPos, tower.damager, OnBulletHit);
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            tower.BulletPlayHitCd();
            if (form != 2)
            {
                return;
            }

            // Nearest first; the enemy just hit is passed over.
            foreach (var next in tower.damager.normalCauseDamager.FindAttackTargets(damageable.go.CenterPos, Form_2_ChainRange))
            {
                if (next == damageable)
                {
                    continue;
                }
                tower.damager.NormalCauseDamage(next);
                return;
            }
        }
    }
}
