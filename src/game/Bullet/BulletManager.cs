using bullet;
using other;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace game.Bullet
{
    /// <summary>
    /// Fires bullets: takes the bullet of a BulletData from the pool (the prefab Prefab/Bullet/
    /// plus the data's name), sets its damage and listeners and sends it off.
    /// </summary>
    public class BulletManager : Class_Singleton<BulletManager>
    {
        private const string BulletFolder = "Prefab/Bullet/";

        private T Load<T>(BulletData data) where T : Bullet
        {
            string name = data.paramater.Name;
            T bullet = Mono_Singleton<PoolManager>.Instance.PopObj<T>(name, BulletFolder + name);
            bullet.SetData(data);
            return bullet;
        }

        #region 目标子弹

        /// <summary>
        /// Shoots at the damager's current target with its normal attack.
        /// </summary>
        public T ShotTargetEnemy<T>(BulletData data, Vector3 shotPos, Vector3 targetPos,
            ColliderAttackEnemyDamager damager, UnityAction<Bullet, Damageable> onHit = null) where T : TargetBullet
        {
            return ShotSkillBullet<T>(data, shotPos, targetPos, damager.target, damager, damager.normalCauseDamager, onHit);
        }

        /// <summary>
        /// A null target sends the bullet to targetPos, where it hits nobody.
        /// </summary>
        public T ShotTargetEnemy<T>(BulletData data, Vector3 shotPos, Vector3 targetPos, Damageable target,
            Damager damager) where T : TargetBullet
        {
            return ShotBullet<T>(data, shotPos, targetPos, target, damager);
        }

        /// <summary>
        /// An enemy's shot at the soldier its damager is fighting.
        /// </summary>
        public T ShotTargetSoldier<T>(BulletData data, Vector3 shotPos, Vector3 targetPos, Damager damager)
            where T : TargetBullet
        {
            return ShotBullet<T>(data, shotPos, targetPos, damager.target, damager);
        }

        public T ShotBullet<T>(BulletData data, Vector3 shotPos, Vector3 targetPos, Damageable target,
            Damager damager) where T : TargetBullet
        {
            return Load<T>(data).ResetBullet<T>(shotPos, targetPos, target, damager);
        }

        public T ShotBullet<T>(BulletData data, Vector3 shotPos, Vector3 targetPos, Damageable target,
            Damager damager, CauseDamager causeDamager, UnityAction<Bullet, Damageable> onHit) where T : TargetBullet
        {
            return ShotSkillBullet<T>(data, shotPos, targetPos, target, damager, causeDamager, onHit);
        }

        /// <summary>
        /// Hits with causeDamager (a skill's numbers) instead of the damager's normal attack.
        /// </summary>
        public T ShotSkillBullet<T>(BulletData data, Vector3 shotPos, Vector3 targetPos, Damageable target,
            Damager damager, CauseDamager causeDamager, UnityAction<Bullet, Damageable> onHit) where T : TargetBullet
        {
            T bullet = Load<T>(data).ResetBullet<T>(shotPos, targetPos, target, damager);
            bullet.SetCauseDamager(damager, causeDamager);
            if (onHit != null) bullet.AddBulletHit(onHit);
            return bullet;
        }

        #endregion

        #region 范围子弹

        /// <summary>
        /// Lobs a bullet in an arc onto targetPos.
        /// </summary>
        public ParabolaBullet Shot_ParabolaBullet(BulletData data, Vector3 shotPos, Vector3 targetPos, Damager damager)
        {
            return Load<ParabolaBullet>(data).ResetBullet<ParabolaBullet>(shotPos, targetPos, damager);
        }

        /// <summary>
        /// A straight bolt from shotPos that hits around targetPos.
        /// </summary>
        public Bullet Shot_Medusa_Laser_Bullet(BulletData data, Vector3 shotPos, Vector3 targetPos, Damager damager,
            CauseDamager causeDamager, UnityAction<Bullet, Damageable> onHit)
        {
            Bullet bullet = Load<Bullet>(data).ResetBullet<Bullet>(shotPos, targetPos, damager);
            bullet.SetCauseDamager(damager, causeDamager);
            if (onHit != null) bullet.AddBulletHit(onHit);
            return bullet;
        }

        /// <summary>
        /// A bomb dropped straight down onto pos.
        /// </summary>
        public Bomb_Gravity DropGravityBullet(BulletData data, Vector3 pos, Damager damager, CauseDamager causeDamager,
            UnityAction<Bullet, Damageable> onHit)
        {
            Bomb_Gravity bullet = Load<Bomb_Gravity>(data).ResetBullet<Bomb_Gravity>(pos, damager, causeDamager);
            if (onHit != null) bullet.AddBulletHit(onHit);
            return bullet;
        }

        /// <summary>
        /// A bomb falling onto pos on a slant from the left (toRight) or from the right.
        /// </summary>
        public Meteorite_Gravity DropGravityBullet(BulletData data, Vector3 pos, bool toRight, Damager damager,
            CauseDamager causeDamager, UnityAction<Bullet, Damageable> onHit = null)
        {
            Meteorite_Gravity bullet = Load<Meteorite_Gravity>(data)
                .ResetBullet<Meteorite_Gravity>(pos, toRight, damager, causeDamager);
            if (onHit != null) bullet.AddBulletHit(onHit);
            return bullet;
        }

        /// <summary>
        /// A meteor flying in at 45 degrees onto pos.
        /// </summary>
        public Meteorite_Bullet ShotMeteoriteBullet(BulletData data, Vector3 pos, bool toRight, Damager damager,
            UnityAction<Bullet, Damageable> onHit)
        {
            Meteorite_Bullet bullet = Load<Meteorite_Bullet>(data).ResetBullet<Meteorite_Bullet>(pos, toRight, damager);
            if (onHit != null) bullet.AddBulletHit(onHit);
            return bullet;
        }

        #endregion
    }
}
