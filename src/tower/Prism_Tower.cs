using data;
using item;
using plug;
using so;
using soldier;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 棱镜塔: a beam at its target (PrismTowerTalentAttacker), fired as soon as an attack starts,
    /// the Attack state having no clip of its own. Its skill, unlocked at max level, charges
    /// (Charging), strikes the target with the skill's numbers from the Skill clip, and recovers
    /// (Recover) before the tower attacks again; then it rests skillCd seconds.
    /// </summary>
    public class Prism_Tower : BaseTower, ISpecific_Tower, MagicSingleTower
    {
        /// <summary>
        /// Null on the final tier, where NextCoin then throws.
        /// </summary>
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;

        public int form => talentAttacker.form;

        private PrismTowerTalentAttacker talentAttacker;

        [SerializeField] private float skillCd = 15f;
        [SerializeField] private DamagerParameter skillParameter = new DamagerParameter();
        [SerializeField] private FxData skillHitFx;

        private SkillCauseDamager skillCauseDamager;
        private float skillReadyTime;

        public override bool isSkillCanUse => base.isSkillCanUse && Time.time >= skillReadyTime;

        /// <summary>
        /// True from the charge to the end of the recovery, when no attack may start.
        /// </summary>
        private bool isInSkill => towerState is TowerState.Charging or TowerState.Skill or TowerState.Recover;

        protected override void TowerAnimInit()
        {
            animator = new Prism_Tower_AnimController(this);
        }

        protected override void DamagerInit()
        {
            talentAttacker = new PrismTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Damager(realize, this);
            if (form == 3)
            {
                damager.normalCauseDamager.Atk.ExtraRate += PrismTowerTalentAttacker.Form_3_ExtraDamageRate;
            }
            skillCauseDamager = new SkillCauseDamager(skillParameter);
        }

        protected override void FaceTo()
        {
            faceDirable.FaceToTarget(damager.targetAttackPos);
        }

        protected override void OnUpdate()
        {
            if (isInSkill)
            {
                return;
            }
            if (damager.CanPlayAtkAnim)
            {
                towerState = isSkillCanUse ? TowerState.Charging : TowerState.Attack;
                FaceTo();
            }
        }

        protected override void Attack()
        {
            talentAttacker.Attack();
        }

        /// <summary>
        /// Called from the skill clip: the charged strike on the target, if one is left.
        /// </summary>
        protected override void SkillTrigger()
        {
            skillReadyTime = Time.time + skillCd;
            Damageable target = damager.AttackTarget;
            if (target == null)
            {
                return;
            }
            damager.CauseDamage(skillCauseDamager, target);
            FxPlayer.PlayFx(skillHitFx, target.go.CenterPos);
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Prism_SkillHitClip.PlayClip();
        }

        public override void PlaySkillAudioFx()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Prism_SkillShotClip.PlayClip();
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            skillReadyTime = 0;
        }

        /// <summary>
        /// The beam leaves as the Attack state starts.
        /// </summary>
        public override void AnimatorStateEnter()
        {
            switch (towerState)
            {
                case TowerState.Attack:
                    damager.EnterAttackState();
                    AttackTrigger();
                    break;
                case TowerState.Charging:
                    damager.EnterAttackState();
                    break;
            }
        }

        /// <summary>
        /// Charging leads to the strike, the strike to the recovery, and the recovery back to
        /// Idle.
        /// </summary>
        public override void AnimatorStateComplete()
        {
            switch (towerState)
            {
                case TowerState.Charging:
                    towerState = TowerState.Skill;
                    break;
                case TowerState.Skill:
                    towerState = TowerState.Recover;
                    break;
                case TowerState.Destroy:
                    TowerDestroyComplete();
                    break;
                default:
                    towerState = TowerState.Idle;
                    break;
            }
        }
    }
}
