using data;
using game.Bullet;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 狙击塔: one shot at a time at the enemy its form picks (Tower_Sniper_Damager), through
    /// every defence. Its skill, unlocked at max level, is an aimed shot with the skill's numbers
    /// that takes the place of a normal attack every skillCd seconds.
    /// </summary>
    public class Sniper_Tower : BaseTower, ISpecific_Tower, PhysicalSingleTower
    {
        /// <summary>
        /// Null on the final tier, where NextCoin then throws.
        /// </summary>
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;

        public int form => talentAttacker.form;

        private SniperTowerTalentAttacker talentAttacker;

        [SerializeField] private float skillCd = 10f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();

        private SkillCauseDamager skillCauseDamager;
        private float skillReadyTime;

        public override bool isSkillCanUse => base.isSkillCanUse && Time.time >= skillReadyTime;

        protected override void DamagerInit()
        {
            // The talent attacker comes first: the damager reads the form as it is made.
            talentAttacker = new SniperTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Sniper_Damager(realize, this);
            skillCauseDamager = new SkillCauseDamager(skillParameter);
            // Like the normal shot, the aimed shot goes through defence.
            skillCauseDamager.isIgnoreDef = true;
        }

        protected override void FaceTo()
        {
            faceDirable.FaceToTarget(damager.targetAttackPos);
        }

        /// <summary>
        /// Whenever an attack may start, a ready skill takes its place.
        /// </summary>
        protected override void OnUpdate()
        {
            if (damager.CanPlayAtkAnim)
            {
                towerState = isSkillCanUse ? TowerState.Skill : TowerState.Attack;
                FaceTo();
            }
        }

        protected override void Attack()
        {
            talentAttacker.Attack();
        }

        /// <summary>
        /// Called from the skill clip: the aimed shot at the target.
        /// </summary>
        protected override void SkillTrigger()
        {
            skillReadyTime = Time.time + skillCd;
            BulletManager.Instance.ShotSkillBullet<TargetBullet>(data.BulletData, shotPoint.position,
                damager.targetAttackPos, damager.target, damager, skillCauseDamager, OnBulletHit);
        }

        public override void PlaySkillAudioFx()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Sniper_SkillAudioSourceClip.PlayClip();
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            skillReadyTime = 0;
        }

        public override void AnimatorStateEnter()
        {
            switch (towerState)
            {
                case TowerState.Attack:
                case TowerState.Skill:
                    damager.EnterAttackState();
                    FaceTo();
                    break;
            }
        }
    }
}
