using bullet;
using data;
using game.Bullet;
using other;
using plug;
using so;

namespace tower
{
    /// <summary>
    /// Throws the fox tower's fox fire (FoxTargetBullet): it flies to where the enemy's body was
    /// and bursts on the ground where the enemy stood (the tower's realEnemyPos). Form 1 throws a
    /// second fire at the next enemy in range, form 2 throws two at the target; form 3 throws one,
    /// facing the enemy (Fox_Tower).
    /// </summary>
    public class FoxTowerTalentAttacker
    {
        private const string BulletFolder = "Prefab/Bullet/";

        public int form { get; }

        private readonly Fox_Tower tower;

        public FoxTowerTalentAttacker(Fox_Tower tower)
        {
            this.tower = tower;
            form = LocalTowerDataDic.TowerFormType(tower.data.Name);
        }

        /// <summary>
        /// Called from the attack clip. With no target left nothing is thrown.
        /// </summary>
        public void Attack()
        {
            Tower_Damager damager = tower.damager;
            if (damager.target == null)
            {
                return;
            }

            Shot(damager.target);
            if (form == 1 && damager.Damageables.Count > 1)
            {
                Shot(damager.Damageables[1]);
            }
            else if (form == 2)
            {
                Shot(damager.target);
            }
        }

        /// <summary>
        /// One fox fire of the tower's bullet at target, with the normal attack.
        /// </summary>
        private void Shot(Damageable target)
        {
            BulletData data = tower.data.BulletData;
            tower.realEnemyPos = target.go.RealPos;
            string name = data.paramater.Name;
            var bullet = Mono_Singleton<PoolManager>.Instance.PopObj<FoxTargetBullet>(name, BulletFolder + name);
            bullet.SetData(data);
            bullet.ResetBullet<FoxTargetBullet>(tower.shotPoint.position, target.go.CenterPos, tower.realEnemyPos,
                tower.damager);
            bullet.AddBulletComplete(b => tower.BulletPlayHitCd());
        }
    }
}
