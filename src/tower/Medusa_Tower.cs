/*
 * Runs a multi-target magic tower with three shot points found under its Body child. Update
 * follows a fixed order: do nothing without an enemy, cast the skill whenever it is usable,
 * otherwise attack when an animation may start. GetAtkType turns the number of current targets
 * into an attack state from 0 to 2, and form 2 always uses 2. Attacks go to the talent attacker,
 * and SkillTrigger to the skill component.
 */
using game.Bullet;
using plug;
using soldier;
using so;
using data;
using UnityEngine;

namespace tower
{
    /// <summary>
    /// 蛇发女人（专注多目标攻击）
    /// </summary>
    public class Medusa_Tower : BaseTower, ISpecific_Tower, MagicAoeTower
    {
        public Specific_TowerData Next_TowerData { get => (data as Specific_TowerData)?.Next_Tower; }

        public override int NextCoin => Next_TowerData.Parameter.price;
        
        public float secondLaserWait;
        
        public Transform[] shotPoints { get; set; }

        private Transform shot_1;
        private Transform shot_2;
        private Transform shot_3;
        
        private Tower_Medusa_Damager towerMedusaDamager;
        
        private Tower_Skill_Medusa skill;
        private MedusaTowerTalentAttacker talentAttacker;
        
        public int form => talentAttacker.form;
        public int attackState { get; private set; } = 0;
        public override bool isSkillCanUse => base.isSkillCanUse && skill.isUseSkill;
        
        protected override void ComponentInit()
        {
            base.ComponentInit();
            
            // This requires a Body child holding ShotPoint_1 to ShotPoint_3. If Body is missing,
            // Find returns null and the chained Find throws.
            shotPoints = new Transform[3];
            shot_1 = transform.Find("Body").Find("ShotPoint_1");
            shot_2 = transform.Find("Body").Find("ShotPoint_2");
            shot_3 = transform.Find("Body").Find("ShotPoint_3");
            // The first shot point is the default single shot point, and the array keeps all three
            // in order.
            shotPoint = shot_1;
            shotPoints[0] = shot_1;
            shotPoints[1] = shot_2;
            shotPoints[2] = shot_3;

            skill = GetComponent<Tower_Skill_Medusa>();
            skill.Init(this);
        }
        
        protected override void DamagerInit()
        {
            talentAttacker = new MedusaTowerTalentAttacker(this);
            DamagerRealize realize = new DamagerRealize(this, this.tempParameter.damagerParameter);
            // A typed reference is kept beside damager so that GetAtkType can read Damageables.
            towerMedusaDamager = new Tower_Medusa_Damager(realize, this);
            damager = towerMedusaDamager;

        }
        
        protected override void TowerAnimInit()
        {
            animator = new Medusa_Tower_AnimController(this);
        }

        protected override void OnUpdate()
        {
            // Without an enemy, neither the skill nor an attack can start.
            if (damager.isAttackEnemy)
            {
                if (isSkillCanUse)
                {
                    towerState = TowerState.Skill;
                    return;
                }

                if (damager.CanPlayAtkAnim)
                {
                    towerState = TowerState.Attack;
                    FaceTo();
                }
            }
        }

        protected override void FaceTo()
        {
            faceDirable.FaceToTarget(damager.targetAttackPos);
        }

        public int GetAtkType()
        {
            // Form 2 always gives 2. Otherwise the result is target count minus one, capped at 2:
            // one target gives 0, two give 1, three or more give 2, and an empty list gives -1.
            // The result is also stored in attackState.
            if (form == 2) attackState = 2;
            else attackState = towerMedusaDamager.Damageables.Count > 3 ? 2 : towerMedusaDamager.Damageables.Count - 1;
            return attackState;
        }

        protected override void SkillTrigger()
        {
            skill.SkillCauseDamage();
        }
        
        public override void PlaySkillAudioFx()
        {
            SingletonSo<TowerAudioFxSo>.Instance.Tower_Medusa_SkillAudioSourceClip.PlayClip();;
        }
        
        public override void OnPushObj()
        {
            base.OnPushObj();
            skill.OnPushObj();
        }

        protected override void Attack()
        {
            talentAttacker.Attack();
        }
        public override void AnimatorStateEnter()
        {
            switch (towerState)
            {
                // Attack and Skill both only enter the damager's attack state here. The skill's
                // damage runs through SkillTrigger.
                case TowerState.Attack:
                    damager.EnterAttackState();
                    break;
                case TowerState.Skill:
                    damager.EnterAttackState();
                    
                    break;
            }
        }
    }
}
