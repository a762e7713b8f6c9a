/*
 * Fighter's combo skill. A cast spends every JiYiPoint, then strikes random targets in range of
 * the soldier's fight position once per point, with the count doubled above level 5. It is
 * castable only while the hero is enabled, can teleport out, holds a point and has an enemy in
 * range. LoadThing builds the damager, five fx names, a name-to-audio map and a shuffled queue of
 * names. Each strike takes the next name and refills the queue from a fresh shuffle when it runs
 * out. A strike that finds no target sets complete, which ends the loop early.
 */
using System.Collections.Generic;
using Enemy;
using hero;
using item;
using other;
using plug;
using soldier;
using UnityEngine;

namespace skill
{
    public class Skill_Hero_Fighter_1 : Skill_Hero_Fighter<so.Skill_Hero_Fighter_1_Data>
    {
        /// <summary>
        /// Keys must match the names in skill_1_list, because RandomSkill_1 looks up each dequeued
        /// name here.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, data.FxAudioSourceClip> audioFxDict = new System.Collections.Generic.Dictionary<string, data.FxAudioSourceClip>();
        public plug.SkillCauseDamager skillCauseDamager;

        public bool isUseSkill;
        /// <summary>
        /// 技能目标位置
        /// </summary>
        private Vector3 targetPos;
        /// <summary>
        /// 敌人目标
        /// </summary>
        public BaseEnemy Target { get; private set; }
        /// <summary>
        /// 技能目标位置
        /// </summary>
        public Vector3 TargetPos 
        { 
            get
            {
                if (Target != null)
                {
                    // With a Target set, reading this refreshes targetPos to the enemy's fight
                    // position against the soldier and also updates FaceTargetPos. Without one it
                    // returns the last stored value.
                    targetPos = Target.enemyDamageable.GetFightPos(tHero.soldier.soldierDamageable);
                    FaceTargetPos = Target.CenterPos;
                }
                return targetPos;
            }
        }
        /// <summary>
        /// 面对目标位置
        /// </summary>
        public Vector3 FaceTargetPos { get; private set; }

        /// <summary>
        /// Zero until level 3 sets it; HealPoint heals only above level 2 anyway.
        /// </summary>
        private int healPoint;
        /// <summary>
        /// 技能1各个状态的List
        /// </summary>
        private List<string> skill_1_list;
        /// <summary>
        /// 乱序技能1列表
        /// </summary>
        private Queue<string> randomStateList;
        /// <summary>
        /// Strike count for the current cast.
        /// </summary>
        private int times;
        /// <summary>
        /// Set by RandomSkill_1 when no target remains; Complete returns it to the loop.
        /// </summary>
        private bool complete;

        protected override bool SkillCanUse => base.SkillCanUse && this.hero.Enable && this.hero.heroCanTeleOut && CanFight;
        /// <summary>
        /// 能否释放
        /// </summary>
        public bool CanFight
        {
            get
            {
                // Needs at least one JiYiPoint and at least one target in range of the soldier's
                // fight position.
                return tHero.JiYiPoint > 0 && HadEnemy();
            }
        }
        protected override void LoadThing()
        {
            skillCauseDamager = new SkillCauseDamager(skillData.Damager.damagerParameter);
            skill_1_list = new List<string>();
            randomStateList = new Queue<string>();
            audioFxDict = new Dictionary<string, data.FxAudioSourceClip>();
            skill_1_list.Add("Fx_Hero_Fighter_Skill_1_1");
            skill_1_list.Add("Fx_Hero_Fighter_Skill_1_2");
            skill_1_list.Add("Fx_Hero_Fighter_Skill_1_3");
            skill_1_list.Add("Fx_Hero_Fighter_Skill_1_4");
            skill_1_list.Add("Fx_Hero_Fighter_Skill_1_5");
            audioFxDict.Add("Fx_Hero_Fighter_Skill_1_1", global::hero.Hero_Audio_Fighter.Instance.Hero_Fighter_Skill_1_1Fx);
            audioFxDict.Add("Fx_Hero_Fighter_Skill_1_2", global::hero.Hero_Audio_Fighter.Instance.Hero_Fighter_Skill_1_2Fx);
            audioFxDict.Add("Fx_Hero_Fighter_Skill_1_3", global::hero.Hero_Audio_Fighter.Instance.Hero_Fighter_Skill_1_3Fx);
            audioFxDict.Add("Fx_Hero_Fighter_Skill_1_4", global::hero.Hero_Audio_Fighter.Instance.Hero_Fighter_Skill_1_4Fx);
            audioFxDict.Add("Fx_Hero_Fighter_Skill_1_5", global::hero.Hero_Audio_Fighter.Instance.Hero_Fighter_Skill_1_5Fx);
            // Initial queue; RandomSkill_1 reshuffles skill_1_list whenever it empties.
            randomStateList = Shuffle.ShuffleListItem(skill_1_list);
        }

        protected override void SetLevel_1()
        {
            skillCauseDamager.AtkRange.ExtraValue += data.Level_1.extraRange;
        }

        protected override void SetLevel_2()
        {
            Cd.ExtraValue -= data.Level_2.Time;
        }

        protected override void SetLevel_3()
        {
            healPoint = data.Level_3.healPoint;
        }

        protected override void SetLevel_4()
        {
            skillCauseDamager.AtkRange.ExtraValue += data.Level_1.extraRange;
        }
        protected override void SetLevel_5()
        {
            Cd.ExtraValue -= data.Level_2.Time;
        }

        protected override void SetLevel_6()
        {
 
        }

        private void HealPoint()
        {
            // Level 3 and above, the same levels at which healPoint is set.
            if (level > 2)
            {
                tHero.soldier.soldierDamageable.GainHealthWithFx(healPoint);
            }
        }

        /// <summary>
        /// 判断是否有敌人
        /// </summary>
        private bool HadEnemy()
        {
            // Searches from the soldier's fight position, not the cursor.
            return skillCauseDamager.FindAttackTargets(tHero.soldier.fightPos).Count > 0;
        }

        protected override void SkillTakeEffect()
        {
            // All points are spent at once. For example, 3 points give 3 strikes, or 6 above level
            // 5.
            times = tHero.JiYiPoint;
            tHero.UseJiYiPoint(times);
            tHero.soldier.StartSkill_1();
            // Reset before the loop so an early stop from a previous cast does not end this one at
            // once.
            complete = false;
            if (level > 5)
            {
                times *= 2;
            }
            // After 0.3 s the loop starts, receiving a 0.3 s step, times, Complete as the stop
            // check, RandomSkill_1 as the step and a callback that ends the soldier's skill.
            tHero.DelayExecute(0.3f, () =>
            {
                tHero.LoopDelayExecute(0.3f, times, Complete, RandomSkill_1, () => { tHero.soldier.EndSkill_1(); });
            });
        }

        private bool Complete()
        {
            return complete;
        }
        private void RandomSkill_1(int index)
        {
            // Targets are queried again on each strike, so enemies that died or left range are not
            // picked.
            List<Damageable> damageables = skillCauseDamager.FindAttackTargets(tHero.soldier.fightPos);
            if(damageables.Count <= 0)
            {
                complete = true;
                return;
            }
            // Refills once the queue is empty, so Dequeue below always has an item.
            if (randomStateList.Count < 1)
            {
                randomStateList = Shuffle.ShuffleListItem(skill_1_list);
            }
            // Random.Range with int bounds excludes the upper bound, so the index is always valid.
            BaseEnemy enemy = damageables[Random.Range(0, damageables.Count)].go as BaseEnemy;
            // Strikes alternate sides: an even index puts the fx 1 unit left of the feet and an
            // odd index 1 unit right. flipX is true when the enemy centre lies left of the fx, for
            // example centre x 4 and fx x 5.
            Vector3 fxPos = enemy.FeetPos + new Vector3(index % 2 == 0 ? -1 : 1, 0);
            bool flipX = enemy.CenterPos.x < fxPos.x;
            string fxName = randomStateList.Dequeue();
            audioFxDict[fxName].PlayClip();
            FxPlayer.PlayFx(fxName, fxPos).FlipX(flipX);
            tHero.DelayExecute(0.2f, () =>
            {
                // The hit lands 0.2 s after the fx, and the enemy may have died meanwhile; in that
                // case nothing happens.
                if (!enemy.enemyDamageable.isAlive) return;
                enemy.StatusContainer.AddAbnormal(StateType.Stun, 0.5f);
                tHero.soldier.meleeDamager.NormalCauseDamage(enemy.enemyDamageable);
                // A hit that leaves the enemy inactive counts as a kill and triggers the heal.
                if (!enemy.IsActive)
                {
                    HealPoint();
                }
            });
        }
    }
}
