/*
 * Runs a single-target physical tower with its own two-direction animation controller. On each
 * update it switches to the Skill or Attack state whenever the damager allows an attack animation.
 * When the animator enters the Skill state, the tower stores the target's path hit position.
 * SkillTrigger later damages that stored point, not wherever the enemy is at trigger time.
 */
using game;
using plug;
using soldier;
using so;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 箭塔
    /// </summary>
    public class Archer_Tower : BaseTower, ISpecific_Tower, PhysicalSingleTower
    {
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;
        
        public int form => talentAttacker.form;
        
        private Tower_Skill_Archer skill;
        private ArcherTowerTalentAttacker talentAttacker;

        public override bool isSkillCanUse => base.isSkillCanUse && skill.isUseSkill;
        
        /// <summary>
        /// AnimatorStateEnter writes this in the Skill state and SkillTrigger reads it. It keeps
        /// the old value until the next skill entry.
        /// </summary>
        private Vector3 skillPos;
        
        protected override void ComponentInit()
        {
            base.ComponentInit();
            skill = GetComponent<Tower_Skill_Archer>();
            skill.Init(this);
        }
        
        protected override void TowerAnimInit()
        {
            animator = new Archer_Tower_AnimController(this);
        }
        
        protected override void DamagerInit()
        {
            talentAttacker = new ArcherTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Archer_Damager(realize, this);
        }
        
        protected override void FaceTo()
        {
            // The index is 0 when the tower's x is greater than the target's x, and 1 otherwise.
            // For example, tower x 5 and target x 3 give 0; equal x gives 1.
            int index = transform.position.x > damager.targetAttackPos.x ? 0 : 1;
            (animator as Archer_Tower_AnimController)?.SetDir(index);
        }

        protected override void OnUpdate()
        {
            if (damager.CanPlayAtkAnim)
            {
                // The skill is chosen over a plain attack whenever it is usable, but only on
                // frames where an attack animation may start.
                towerState = isSkillCanUse ? TowerState.Skill : TowerState.Attack;
            }
        }
        
        protected override void Attack()
        {
            talentAttacker.Attack();
        }

        protected override void OnBulletHit(game.Bullet.Bullet baseBullet, Damageable damageable)
        {
            
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            skill.OnPushObj();
        }
        protected override void SkillTrigger()
        {
            skill.SkillCauseDamage(skillPos);
        }

        public override void PlaySkillAudioFx()
        {
            skill.PlaySkillAudio();
        }

        public override void AnimatorStateEnter()
        {
            // Both states enter the damager's attack state and turn the tower. The Skill state
            // also stores the point that SkillTrigger will damage.
            switch (towerState)
            {
                case TowerState.Attack:
                    damager.EnterAttackState();
                    FaceTo();
                    break;
                case TowerState.Skill:
                    damager.EnterAttackState();
                    FaceTo();
                    // The skill position is fixed here, when the animation starts, and not when
                    // the skill fires.
                    skillPos = damager.targetEnemy.FindPathHitPos();
                    break;
            }
        }
    }
}
