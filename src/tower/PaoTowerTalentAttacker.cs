using buff;
using data;
using game;
using game.Bullet;
using plug;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// Lobs the cannon tower's shells (BulletManager.Shot_ParabolaBullet) from its current barrel.
    /// Form 1 lobs a second shell at a random enemy in range with each attack; in form 2, and with
    /// the physical talent 1_1, a shell leaves the enemies it hits burning in oil
    /// (Buff_PaoTaOil_Burning); form 3 fires a volley from all three barrels (the attack clip's
    /// PaoForm_3_Attack events) on a longer attack.
    /// </summary>
    public class PaoTowerTalentAttacker
    {
        public int form { get; }

        private readonly PaoDan_Tower tower;
        private readonly bool isOilBurning;

        public PaoTowerTalentAttacker(PaoDan_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
            isOilBurning = form == 2 ||
                           SingletonSo<GameSetting>.Instance.physicalTowerTalentTreeData.GetTalent_1_1() != null;
            // The animator is made before the damager, so it is there to take the form's attack
            // time.
            (tower.animator as PaoDan_Tower_AnimController)?.ResetAttackTime(form);
        }

        /// <summary>
        /// A shell at the target.
        /// </summary>
        public void Attack()
        {
            Shot(tower.damager.targetAttackPos);
            if (form == 1)
            {
                Random_Attack();
            }
        }

        /// <summary>
        /// A shell at a random enemy in range, or at the target's place when none is left.
        /// </summary>
        public void Random_Attack()
        {
            var damageables = tower.damager.Damageables;
            Vector3 pos = damageables.Count > 0
                ? damageables[Random.Range(0, damageables.Count)].go.CenterPos
                : tower.damager.targetAttackPos;
            Shot(pos);
        }

        private void Shot(Vector3 pos)
        {
            var bullet = BulletManager.Instance.Shot_ParabolaBullet(tower.data.BulletData, tower.shotPoint.position, pos,
                tower.damager);
            bullet.AddBulletComplete(b => tower.BulletPlayHitCd());
            if (isOilBurning)
            {
                bullet.AddBulletHit(OnBulletHit);
            }
        }

        private void OnBulletHit(Bullet bullet, Damageable damageable)
        {
            if (damageable.isAlive)
            {
                (damageable.go as BaseCharacter)?.buffable.AddUnstackableBuff<Buff_PaoTaOil_Burning>(tower).StartBuff();
            }
        }
    }
}
