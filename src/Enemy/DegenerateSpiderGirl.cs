using other;
using plug;
using soldier;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// The degenerate spider girl: a foot enemy that, firstUseCd seconds after it comes out and
    /// then skillCd seconds after each cast, waits until a soldier not yet rooted blocks it and it
    /// can act, and casts its skill: the blocking soldier is wrapped in a spider egg (rooted and
    /// hidden) that hurts it with the egg's damage once a second until it is broken open.
    /// </summary>
    public class DegenerateSpiderGirl : InfantryEnemy
    {
        [SerializeField] private float firstUseCd = 3;
        [SerializeField] private float skillCd = 12;
        [SerializeField] private DamagerParameter eggDamagerParameter;

        private SkillCauseDamager eggCauseDamager;

        /// <summary>
        /// Alive, able to act, in no locked state, and blocked by a soldier that is not rooted
        /// already (by an egg, say).
        /// </summary>
        private bool isSkillCanUse => enemyDamageable.isAlive && !enemyDamager.CantAtk && !animator.stateLock
                                      && enemyDamageable.isBlocking
                                      && !enemyDamageable.tauntSoldier.StatusContainer.HadState(StateType.Root);

        protected override void ComponentInit()
        {
            base.ComponentInit();
            eggCauseDamager = new SkillCauseDamager(eggDamagerParameter);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            this.DelayExecute(firstUseCd, UseSkill_1);
        }

        public override void UseSkill_1()
        {
            this.WaitExecute(() => isSkillCanUse, () => enemyState = EnemyState.Skill);
        }

        /// <summary>
        /// Clip event of the skill: the egg goes on the soldier blocking it now.
        /// </summary>
        protected override void SkillTrigger()
        {
            if (enemyDamageable.isTaunt)
            {
                SpiderGirlEgg.Load().RootSoldier(enemyDamageable.tauntSoldier, this);
            }
        }

        protected override void OnSkillAnimComplete()
        {
            this.DelayExecute(skillCd, UseSkill_1);
        }

        /// <summary>
        /// One hit of the egg on soldier, dealt by this enemy's damager.
        /// </summary>
        public void SkillCauseDamage(BaseSoldier soldier)
        {
            enemyDamager.CauseDamage(eggCauseDamager, soldier.soldierDamageable);
        }
    }
}
