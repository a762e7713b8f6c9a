/*
 * Runs a single-target physical tower whose talent attacker receives four serialized bullet datas,
 * two general ones and two for form 3. While attacking, the tower turns among three animation
 * directions based on the angle to its target. Unlocking the skill summons through the skill
 * component. While the skill is usable, the skill follows the tower through disable, enable,
 * pick-up and put-down. Pooling always resets the skill.
 */
using plug;
using so;
using soldier;
using data;
using other;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 火神塔
    /// </summary>
    public class MG_Tower : BaseTower, ISpecific_Tower, PhysicalSingleTower
    {
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }
        public override int NextCoin => Next_TowerData.Parameter.price;

        public MGTowerTalentAttacker talentAttacker { get; set; }
        
        public int form => talentAttacker.form;
        
        private bool fx_1 = false;

        [SerializeField] private BulletData bullet_1;
        [SerializeField] private BulletData bullet_2;
        [SerializeField] private BulletData form_3_bullet_1;
        [SerializeField] private BulletData form_3_bullet_2;
        
        private Tower_Skill_MG skill;
        protected override void ComponentInit()
        {
            base.ComponentInit();
            skill = GetComponent<Tower_Skill_MG>();
            skill.Init(this);
        }

        protected override void TowerAnimInit()
        {
            animator = new MG_Tower_AnimController(this);
        }

        protected override void DamagerInit()
        {
            // The four serialized bullets are passed in a fixed order: the two general ones first,
            // then the two form 3 ones.
            talentAttacker = new MGTowerTalentAttacker(this,bullet_1,bullet_2,form_3_bullet_1,form_3_bullet_2);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_MG_Damager(realize, this);
        }

        protected override void FaceTo()
        {
            // The tower turns only while the damager reports isAtkCd and the state is Attack.
            // OnUpdate sets Attack just before calling this.
            if (!damager.isAtkCd) return;
            if (towerState != TowerState.Attack) return;
            
            // The angle picks a direction: (-90, 45] gives 2, (45, 135] gives 3, and (135, 180] or
            // (-180, -90] gives 1. For example, 60 degrees gives 3 and exactly -90 gives 1. An
            // angle of exactly -180 matches no branch and keeps the previous direction.
            float angle = GetAngle.Angle(damager.targetAttackPos, transform.position);
            if (angle > -90 && angle <= 45)
            {
                (animator as MG_Tower_AnimController)?.SetDir(2);
            }
            else if (angle > 45 && angle <= 135)
            {
                (animator as MG_Tower_AnimController)?.SetDir(3);
            }
            else if ((angle > 135 && angle <= 180) || (angle > -180 && angle <= -90))
            {
                (animator as MG_Tower_AnimController)?.SetDir(1);
            }
        }

        protected override void OnUpdate()
        {
            // Every allowed attack animation starts Attack, because this tower never enters the
            // Skill state from update.
            if (damager.CanPlayAtkAnim)
            {
                towerState = TowerState.Attack;
                FaceTo();
            }
        }

        protected override void SkillUnlock()
        {
            base.SkillUnlock();
            // Unlocking the skill summons it right away.
            skill.SkillSummon();
        }

        protected override void Attack()
        {
            talentAttacker.Attack();
        }

        public override void DisableCharacter(bool disableCharacter)
        {
            // The skill is picked up before the base disables the tower, and put back down only
            // after the base re-enables it.
            if (disableCharacter && isSkillCanUse)
            {
                skill.PickUp();
            }
            base.DisableCharacter(disableCharacter);
            if (!disableCharacter && isSkillCanUse)
            {
                skill.PutDown();
            }
        }

        public override void PickUp()
        {
            base.PickUp();
            // The skill follows the tower only once it is usable.
            if (isSkillCanUse)
            {
                skill.PickUp();
            }
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            skill.OnPushObj();
        }


        public override void PutDown()
        {
            base.PutDown();
            if (isSkillCanUse)
            {
                skill.PutDown();
            }
        }

        public override void AnimatorStateEnter()
        {
            // Only the Attack state puts the damager into its attack state.
            if (towerState == TowerState.Attack) damager.EnterAttackState();
        }
    }
}
