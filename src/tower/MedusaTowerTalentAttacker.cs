using System.Collections.Generic;
using buff;
using data;
using game;
using game.Bullet;
using other;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// Shoots the medusa tower's lasers: one at each of the first attackState + 1 enemies in range
    /// (Medusa_Tower.GetAtkType, which form 2 always sets to 2), each from its own shot point, the
    /// later ones secondLaserWait seconds apart. The magic talent 2_1 adds extraTarget lasers and
    /// its damage (Tower_Medusa_Damager). In form 3 a hit petrifies the enemy (Buff_Medusa_Stone)
    /// Form_3_StoneRate times in 100; form 1 hits harder.
    /// </summary>
    public class MedusaTowerTalentAttacker
    {
        /// <summary>
        /// Form 1: every hit deals this much more (0.2 is +20%).
        /// </summary>
        public const float Form_1_ExtraDamageRate = 0.2f;

        /// <summary>
        /// Form 3: the chance in 100 that a hit turns the enemy to stone.
        /// </summary>
        public const int Form_3_StoneRate = 10;

        public int form { get; }

        private readonly Medusa_Tower tower;
        private readonly Magic_Tower_Talent_2_1 talent_2_1;

        public MedusaTowerTalentAttacker(Medusa_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
            talent_2_1 = SingletonSo<GameSetting>.Instance.magicTowerTalentTreeData.GetTalent_2_1();
        }

        /// <summary>
        /// Called from the attack clip, after the damager took its targets in attack order.
        /// </summary>
        public void Attack()
        {
            int count = tower.attackState + 1;
            if (talent_2_1 != null)
            {
                count += talent_2_1.extraTarget;
            }

            var targets = new List<Damageable>(tower.damager.Damageables);
            for (int i = 0; i < count && i < targets.Count; i++)
            {
                Damageable target = targets[i];
                Transform shotPoint = tower.shotPoints[i % tower.shotPoints.Length];
                if (i == 0)
                {
                    Shot(shotPoint, target);
                    continue;
                }
                tower.DelayExecute(tower.secondLaserWait * i, () => Shot(shotPoint, target));
            }
        }

        /// <summary>
        /// An enemy that died meanwhile is not shot at.
        /// </summary>
        private void Shot(Transform shotPoint, Damageable target)
        {
            if (!target.isAlive)
            {
                return;
            }
            BulletManager.Instance.Shot_Medusa_Laser_Bullet(tower.data.BulletData, shotPoint.position,
                target.go.CenterPos, tower.damager, tower.damager.normalCauseDamager, OnBulletHit);
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            tower.BulletPlayHitCd();
            if (form == 3 && damageable.isAlive && Extend.RandomBy100Percent(Form_3_StoneRate))
            {
                (damageable.go as BaseCharacter)?.buffable.AddUnstackableBuff<Buff_Medusa_Stone>(tower).StartBuff();
            }
        }
    }
}
