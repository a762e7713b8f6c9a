using data;
using game.Bullet;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// Looses the archer tower's arrows by the form the player chose: form 1 sends a second arrow
    /// at the next enemy in range, forms 2 and 3 hit harder (Tower_Archer_Damager). With the
    /// physical talent 1_0 an attack sends one more arrow at the target, ExtraShotRate times in
    /// 100.
    /// </summary>
    public class ArcherTowerTalentAttacker
    {
        /// <summary>
        /// Form 2: every hit deals this much more (0.2 is +20%).
        /// </summary>
        public const float Form_2_ExtraDamageRate = 0.2f;

        /// <summary>
        /// Form 3: hits on floating (flying) enemies deal this much more.
        /// </summary>
        public const float Form_3_FloatExtraDamageRate = 0.5f;

        public int form { get; }

        private readonly Archer_Tower tower;
        private readonly Physical_Tower_Talent_1_0 talent_1_0;

        public ArcherTowerTalentAttacker(Archer_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
            talent_1_0 = SingletonSo<GameSetting>.Instance.physicalTowerTalentTreeData.GetTalent_1_0();
        }

        /// <summary>
        /// Called from the attack clip, after the damager took its target.
        /// </summary>
        public void Attack()
        {
            Tower_Damager damager = tower.damager;
            Shot(damager.target, damager.targetAttackPos);

            if (form == 1 && damager.Damageables.Count > 1)
            {
                Damageable second = damager.Damageables[1];
                Shot(second, second.go.CenterPos);
            }

            if (talent_1_0 != null && Extend.RandomBy100Percent(talent_1_0.ExtraShotRate))
            {
                SingletonSo<TowerAudioFxSo>.Instance.Tower_Archer_TalentAudioSourceClip.PlayClip();
                Shot(damager.target, damager.targetAttackPos);
            }
        }

        /// <summary>
        /// A null target sends the arrow to targetPos, where it hits nobody.
        /// </summary>
        private void Shot(Damageable target, Vector3 targetPos)
        {
            BulletManager.Instance.ShotBullet<TargetBullet>(tower.data.BulletData, tower.shotPoint.position,
                targetPos, target, tower.damager);
        }
    }
}
