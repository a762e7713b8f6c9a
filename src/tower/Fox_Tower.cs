/*
 * Runs a magic tower whose skill goes through three states in turn: SkillEnter, then Skill, then
 * SkillExit. Update is skipped during any of these states. Otherwise it picks SkillEnter or Attack
 * whenever an attack animation may start. Animator callbacks trigger the skill on entering
 * SkillEnter, move SkillEnter to Skill on completion, and call skill.SkillEnter each time a Skill
 * animation completes. The sequence ends only when SkillExit is called and its animation completes
 * back to Idle. Attacks go to the talent attacker.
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
    public class Fox_Tower : BaseTower, ISpecific_Tower, MagicSingleTower
    {
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;
        
        public int form => talentAttacker.form;
        
        private Tower_Skill_Fox skill;
        private FoxTowerTalentAttacker talentAttacker;
        
        public Vector3 realEnemyPos;

        public override bool isSkillCanUse => base.isSkillCanUse && skill.isUseSkill;

        [SerializeField] private FxAudioSourceClip tower_Fox_Form_3_Shot;
        
        protected override void ComponentInit()
        {
            base.ComponentInit();
            skill = GetComponent<Tower_Skill_Fox>();
            skill.Init(this);
        }
        
        protected override void DamagerInit()
        {
            talentAttacker = new FoxTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Damager(realize, this);
        }

        protected override void TowerAnimInit()
        {
            animator = new Fox_Tower_AnimController(this);
        }

        protected override void FaceTo()
        {
            // Only form 3 changes facing. The flag is true when the target lies left of the
            // tower's center; for example, center x 4 and target x 2 give true.
            if (form == 3)
            {
                faceDirable.FaceToTarget(CenterPos.x - damager.targetAttackPos.x > 0);
            }
            
        }

        protected override void OnUpdate()
        {
            // An ongoing skill sequence is never interrupted by a new attack or skill choice.
            if (towerState == TowerState.Skill ||
                towerState == TowerState.SkillEnter ||
                towerState == TowerState.SkillExit) return;
            
            if (damager.CanPlayAtkAnim)
            {
                towerState = isSkillCanUse ? TowerState.SkillEnter : TowerState.Attack;
                FaceTo();
            }
        }
        
        protected override void Attack()
        {
            talentAttacker.Attack();
        }

        /// <summary>
        /// This plays nothing. The only shot clip in this class is the serialized form 3 clip
        /// played by Play_Form_3_Attack_Clip.
        /// </summary>
        public override void PlayATkAudioFx()
        {
            
        }

        protected void Play_Form_3_Attack_Clip()
        {
            tower_Fox_Form_3_Shot.PlayClip();
        }

        /// <summary>
        /// Public so that other code can end the skill loop. The tower returns to Idle when the
        /// SkillExit animation completes.
        /// </summary>
        public void SkillExit()
        {
            towerState = TowerState.SkillExit;
        }

        public override void PickUp()
        {
            base.PickUp();
            // The skill component is told about pick-up as well as pooling.
            skill.PickUp();
        }
        
        public override void OnPushObj()
        {
            base.OnPushObj();
            skill.OnPushObj();
        }

        public override void AnimatorStateEnter()
        {
            switch (towerState)
            {
                case TowerState.Attack:
                    damager.EnterAttackState();
                    break;
                // The skill is triggered when the SkillEnter animation starts, after the damager
                // enters its attack state.
                case TowerState.SkillEnter:
                    damager.EnterAttackState();
                    skill.SkillTrigger();
                    break;
            }
        }

        public override void AnimatorStateComplete()
        {
            switch (towerState)
            {
                // The state stays Skill, so every completed Skill animation calls skill.SkillEnter
                // again until SkillExit is called.
                case TowerState.Skill:
                    skill.SkillEnter();
                    break;
                case TowerState.SkillEnter:
                    towerState = TowerState.Skill;
                    break;
                case TowerState.SkillExit:
                    towerState = TowerState.Idle;
                    break;
                case TowerState.Attack:
                case TowerState.OnPick:
                    towerState = TowerState.Idle;
                    break;
                // A completed Destroy animation finishes destruction instead of returning to Idle.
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
