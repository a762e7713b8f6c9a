/*
 * Ranged support enemy that restores shadows to nearby shadow enemies. OnPopObj schedules the
 * first attempt after firstUseCd. UseSkill_1 waits until some IShadowEnemy within 6 units has lost
 * its shadow, then enters the Skill state and queues the next attempt after skillCd. SkillTrigger
 * then scans 8 units and calls ShadowResume on each shadow enemy that is missing its shadow.
 */
using System.Collections.Generic;
using UnityEngine;
using data;
using UnityEngine.Events;
using item;
using tower;
using game.Other;

namespace Enemy
{
    public class Map5ShadowWitch : RangedEnemy, IPlayerLight
    {
       

        [SerializeField]
        float firstUseCd = 6;
        [SerializeField]
        float skillCd = 18;
        

        /// <summary>
        /// Runs a fresh physics search on every read.
        /// </summary>
        bool isSkillCanUse {
            get
            {
                return FindNoneShadowEnemy();
            }
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            this.DelayExecute(firstUseCd, UseSkill_1);
        }
        protected override void SetAnimator()
        {
            animator = new Map_5_Enemy_AnimController(this);
        }
        /// <summary>
        /// 直接销毁enemydamageable
        /// </summary>
        public void ShadowBreak()
        {
            enemyDamageable.ImiDie();
        }
        public void ShadowResume()
        {
        }

        public override void UseSkill_1()
        {
            //延时一会
            this.WaitExecute(() => isSkillCanUse, () =>
            {
                enemyState = EnemyState.Skill;
                SkillWaitCd();
            });
        }
        /// <summary>
        /// The cooldown starts when the skill begins, not when it ends: with the defaults, a pop at
        /// 0 gives a skill at 6 seconds and the next check from 24 seconds.
        /// </summary>
        void SkillWaitCd()
        {
            this.DelayExecute(skillCd, UseSkill_1);
        }
        protected override void SkillTrigger()
        {
            // Radius 8 is wider than the 6 used to decide whether to cast, so enemies between 6
            // and 8 units away are also restored.
            List<BaseEnemy> allEnemy = VectorThing.
                FindCircleAllCollider<BaseEnemy>(FeetPos, 8f, StaticValue.Layer_Damageable);

            foreach (var enemy in allEnemy)
            {
                if(enemy is IShadowEnemy shadowEnemy)
                {
                    if (!shadowEnemy.EnemyShadow.hadShadow)
                    {
                        shadowEnemy.ShadowResume();
                        FxPlayer.PlayFx("Fx_ShadowWitch_TransformSkill", enemy.FeetPos);
                    }
                }
            }
        }

        bool FindNoneShadowEnemy()
        {
            List<IShadowEnemy> shadowEnemy = VectorThing.
    FindCircleAllCollider<IShadowEnemy>(FeetPos, 6f, StaticValue.Layer_Damageable);
            foreach (var enemy in shadowEnemy)
            {
                if (!enemy.EnemyShadow.hadShadow)
                {
                    return true;
                }
            }
            return false;
        }

        protected override void DieWithOutAnim()
        {
            bodySize.DisableDeadFx(true);
        }
    }

}
