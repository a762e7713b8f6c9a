using buff;
using data;
using game;
using game.Bullet;
using plug;
using so;

namespace tower
{
    /// <summary>
    /// Fires the fire-god tower's bullets, the two barrels by turns (bullet_1, bullet_2). Form 3
    /// fires its own pair of bullets, and its hits heat the enemy (Buff_MG_Heat). Forms 1 and 2
    /// change the damage in Tower_MG_Damager.
    /// </summary>
    public class MGTowerTalentAttacker
    {
        /// <summary>
        /// Form 1: every hit deals this much more (0.2 is +20%).
        /// </summary>
        public const float Form_1_ExtraDamageRate = 0.2f;

        /// <summary>
        /// Form 2: each hit in a row on the same enemy deals this much more than the one before,
        /// up to Form_2_MaxExtraRate.
        /// </summary>
        public const float Form_2_EachExtraRate = 0.05f;

        public const float Form_2_MaxExtraRate = 0.5f;

        public int form { get; }

        private readonly MG_Tower tower;
        private readonly BulletData bullet_1;
        private readonly BulletData bullet_2;
        private readonly BulletData form_3_bullet_1;
        private readonly BulletData form_3_bullet_2;

        /// <summary>
        /// Which barrel fires next.
        /// </summary>
        private bool firstBarrel = true;

        public MGTowerTalentAttacker(MG_Tower tower, BulletData bullet_1, BulletData bullet_2,
            BulletData form_3_bullet_1, BulletData form_3_bullet_2)
        {
            this.tower = tower;
            this.bullet_1 = bullet_1;
            this.bullet_2 = bullet_2;
            this.form_3_bullet_1 = form_3_bullet_1;
            this.form_3_bullet_2 = form_3_bullet_2;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }

        /// <summary>
        /// Called from the attack clip: one bullet at the target from the barrel whose turn it is.
        /// </summary>
        public void Attack()
        {
            BulletData bullet;
            if (form == 3)
            {
                bullet = firstBarrel ? form_3_bullet_1 : form_3_bullet_2;
            }
            else
            {
                bullet = firstBarrel ? bullet_1 : bullet_2;
            }
            firstBarrel = !firstBarrel;

            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(bullet, tower.shotPoint.position,
                tower.damager.targetAttackPos, tower.damager, OnBulletHit);
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            tower.BulletPlayHitCd();
            if (form == 3)
            {
                (damageable.go as BaseCharacter)?.buffable.AddUnstackableBuff<Buff_MG_Heat>(tower).StartBuff();
            }
        }
    }
}
