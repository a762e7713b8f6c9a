/*
 * Runs a single-target magic tower that chooses between its skill and a normal attack on each
 * update. Setup gets the Tower_Skill_Arcane component on the same object and builds a talent
 * attacker and an Arcane damager from the tower's temporary damage parameters. Attacks go to the
 * talent attacker, and skill triggers go to the skill component. Pooling resets both the tower and
 * the skill.
 */
using game;
using plug;
using soldier;
using so;
using data;
using other;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 驱蛇塔
    /// </summary>
    public class Arcane_Tower : BaseTower, ISpecific_Tower, MagicSingleTower
    {
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        /// <summary>
        /// This assumes the tower data is a Specific_TowerData with a next tier. Otherwise
        /// Next_TowerData is null and reading Parameter throws.
        /// </summary>
        public override int NextCoin => Next_TowerData.Parameter.price;
        
        public int form => talentAttacker.form;
        private Tower_Skill_Arcane skill;
        private ArcaneTowerTalentAttacker talentAttacker;

        /// <summary>
        /// The skill counts as usable only when the base condition and the skill component's own
        /// readiness are both true.
        /// </summary>
        public override bool isSkillCanUse => base.isSkillCanUse && skill.isUseSkill;
        
        protected override void ComponentInit()
        {
            base.ComponentInit();
            skill = GetComponent<Tower_Skill_Arcane>();
            skill.Init(this);
        }
        
        protected override void DamagerInit()
        {
            talentAttacker = new ArcaneTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this.tempParameter.damagerParameter);
            damager = new Tower_Arcane_Damager(realize, this);
        }

        protected override void OnUpdate()
        {
            // Nothing changes while the damager has no enemy to attack.
            if (damager.isAttackEnemy)
            {
                // The skill takes priority over attacking. Returning here skips the
                // attack-animation check for this frame.
                if (isSkillCanUse)
                {
                    towerState = TowerState.Skill;
                    return;
                }

                if (damager.CanPlayAtkAnim)
                {
                    towerState = TowerState.Attack;
                    // The tower turns toward the target only when an attack animation is starting.
                    FaceTo();
                }
            }
        }
        
        protected override void Attack()
        {
            talentAttacker.Attack();
        }

        protected override void FaceTo()
        {
            faceDirable.FaceToTarget(damager.targetAttackPos);
        }
        protected override void SkillTrigger()
        {
            skill.SkillTrigger();
        }

        public override void PlaySkillAudioFx()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Arcane_SkillAudioSourceClip.PlayClip();;
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            skill.OnPushObj();
        }
    }
}
