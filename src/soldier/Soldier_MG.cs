/*
 * A ranged soldier tied to an MG_Tower. It starts with its damageable switched off. SetTower
 * stores the tower, registers it as a listener on the soldier's damager and moves the soldier to
 * Appear. Each attack fires a TargetBullet from the shot point toward the damager's target
 * position, and the bullet carries the MG damager.
 */
using plug;
using tool;
using so;
using data;
using game.Bullet;
using other;
using tower;
using UnityEngine.Events;

namespace soldier
{
    public class Soldier_MG : RangedSoldier
    {
        public MG_Tower tower
        {
            get;
            set;
        }

        protected override void ComponentInit()
        {
            base.ComponentInit();
            soldierDamageable.Enable(false);
        }

        protected override void SetAnimator() => animator = new MGSoldierAnimController(this);

        protected override void SetDamager()
        {
            iDamage = new DamagerRealize(this, TempParameter.damagerParameter);
            // meleeDamager refers to this same MG damager object, so the base soldier logic and
            // the tower listener share one instance.
            mgSoldierDamager = new MG_Soldier_Damager(iDamage, this);
            meleeDamager = mgSoldierDamager;
        }

        public void SetTower(MG_Tower tower)
        {
            this.tower = tower;
            mgSoldierDamager.AddListener(tower);
            soldierState = SoldierState.Appear;
        }

        public void SoldierDead() => soldierState = SoldierState.Dead;

        private bool LockSoldier;
        private bool towerEnemy;
        private MG_Soldier_Damager mgSoldierDamager;

        public override void PlayATkAudioFx()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_MG_SkillAudioSourceClip.PlayClip();
        }

        protected override void Attack()
        {
            BulletManager.Instance.ShotTargetEnemy<TargetBullet>(Bullet, shotPoint.position, meleeDamager.targetAttackPos, mgSoldierDamager);
        }


    }
}
