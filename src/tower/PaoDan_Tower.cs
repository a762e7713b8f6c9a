/*
 * Runs an area physical tower with three muzzles, one picked from a four-way facing toward the
 * target. Update is skipped during the skill sequence. Otherwise it sorts enemies, turns, and
 * picks SkillEnter or Attack whenever an attack animation may start. Entering SkillEnter stores
 * the target's path hit point. Completing SkillEnter moves to Skill and damages that point. The
 * Skill state then holds until TowerSkillExit is called. Three form 3 hooks fire from the three
 * muzzles in turn.
 */
using game;
using plug;
using soldier;
using so;
using data;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 炮弹塔
    /// </summary>
    public class PaoDan_Tower : BaseTower, ISpecific_Tower, PhysicalAoeTower
    {
        /// <summary>
        /// The direction sent to the animation controller: 0 for up or down, 1 for left, 2 for
        /// right.
        /// </summary>
        private int Dir = 0;
        
        private Transform shot_1;
        private Transform shot_2;
        private Transform shot_3;
        
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }
        /// <summary>
        /// 下一等级的价格
        /// </summary>
        public override int NextCoin => Next_TowerData.Parameter.price;
        public PaoTowerTalentAttacker talentAttacker { get; set; }
        public int form => talentAttacker.form;
        private bool isTalent_1_1Unlock = false;
        private Tower_Skill_Pao skill;
        private Vector3 skillPos;
        private static Vector3 offset = new Vector3(0f, -0.3f, 0f);
        public override bool isSkillCanUse => base.isSkillCanUse && skill.isUseSkill;
        
        /// <summary>
        /// True for any of the three states of the skill sequence.
        /// </summary>
        private bool isInSkill => towerState is TowerState.SkillEnter or TowerState.Skill or TowerState.SkillExit;

        protected override void ComponentInit()
        {
            base.ComponentInit();
            shot_1 = transform.Find("Body").Find("ShotPoint_1");
            shot_2 = transform.Find("Body").Find("ShotPoint_2");
            shot_3 = transform.Find("Body").Find("ShotPoint_3");
            // The middle muzzle is the default until FaceTo picks another.
            shotPoint = shot_2;
            isTalent_1_1Unlock = SingletonSo<GameSetting>.Instance.physicalTowerTalentTreeData
                .GetTalent_1_1() != null;
            
            skill = GetComponent<Tower_Skill_Pao>();
            skill.Init(this);
        }
        
        protected override void TowerAnimInit()
        {
            animator = new PaoDan_Tower_AnimController(this);
        }

        protected override void DamagerInit()
        {
            talentAttacker = new PaoTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            damager = new Tower_Parabola_Damager(realize, this);
        }
        
        protected override void FaceTo()
        {
            // Up and down share the middle muzzle. Right uses the first muzzle and left the third.
            // Any other result keeps the previous muzzle and direction.
            switch (tool.Transform_Extend.WatchToTarget(transform, damager.targetAttackPos))
            {
                case FaceDir.Up:
                case FaceDir.Down:
                    Dir = 0;
                    shotPoint = shot_2;
                    break;
                case FaceDir.Right:
                    Dir = 2;
                    shotPoint = shot_1;
                    break;
                case FaceDir.Left:
                    Dir = 1;
                    shotPoint = shot_3;
                    break;
            }
            (animator as DirTower_AnimController)?.SetDir(Dir);
        }

        protected override void OnUpdate()
        {
            if (damager.CanPlayAtkAnim && !isInSkill)
            {
                // Enemies are sorted first, so FaceTo reads the target position after the sort.
                damager.SortEnemy();
                FaceTo();
                // The state is set after turning, so the chosen animation already has its
                // direction.
                towerState = isSkillCanUse ? TowerState.SkillEnter : TowerState.Attack;
            }
        }

        public override void PickUp()
        {
            base.PickUp();
            // The skill component is told about pick-up only when the tower is at its final tier.
            if (IsFinal)
            {
                skill.PickUp();
            }
        }

        /// <summary>
        /// Left empty. This tower's skill damage is dealt in AnimatorStateComplete when SkillEnter
        /// finishes.
        /// </summary>
        protected override void SkillTrigger()
        {
        }

        public override void PlaySkillAudioFx()
        {
        }

        protected override void Attack()
        {
            talentAttacker.Attack();
        }
        
        /// <summary>
        /// Each form 3 hook sets its muzzle before calling the talent attacker. The first muzzle
        /// uses the normal Attack; the other two use Random_Attack.
        /// </summary>
        protected void PaoForm_3_Attack_1()
        {
            shotPoint = shot_1;
            talentAttacker.Attack();
        }
        
        protected void PaoForm_3_Attack_2()
        {
            shotPoint = shot_2;
            talentAttacker.Random_Attack();
        }
        
        protected void PaoForm_3_Attack_3()
        {
            shotPoint = shot_3;
            talentAttacker.Random_Attack();
        }


        /// <summary>
        /// Public so that other code can end the Skill state. The next animation completion then
        /// returns the tower to Idle through the default case.
        /// </summary>
        public void TowerSkillExit()
        {
            towerState = TowerState.SkillExit;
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
                case TowerState.SkillEnter:
                    damager.EnterAttackState();
                    // The hit point is fixed when SkillEnter starts and used when SkillEnter
                    // completes.
                    skillPos = damager.targetEnemy.FindPathHitPos();
                    break;
            }
        }
        
        public override void AnimatorStateComplete()
        {
            switch (towerState)
            {
                // Any state without its own case returns to Idle, including Attack and SkillExit.
                default:
                    towerState = TowerState.Idle;
                    break;
                case TowerState.Destroy:
                    TowerDestroyComplete();
                    break;
                case TowerState.Skill:
                    // Skill keeps repeating until TowerSkillExit changes the state.
                    break;
                case TowerState.SkillEnter:
                    towerState = TowerState.Skill;
                    // The stored skill point is damaged once, as the tower moves from SkillEnter
                    // into Skill.
                    skill.SkillCauseDamage(skillPos);
                    break;
            }
        }
    }
}
