/*
 * Fires three laser bullets from the dragon's three shot points at enemies held by the soldier's
 * melee damager. SkillTakeEffect builds exactly three target positions from the damager's current
 * targets, fires the first shot at once and the other two 0.06 and 0.13 seconds later. Each hit
 * goes to OnHit, which adds ignite and heals the soldier once the matching levels are set.
 * InitSkill must supply the shot points and bullet data before the first cast.
 */
using System.Collections.Generic;
using other;
using data;
using game.Bullet;
using hero;
using plug;
using so;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    public class Skill_Hero_FireDragon_2 : Skill_Hero_FireDragon<Skill_Hero_FireDragon_2_Data>
    {
        private Soldier_Damager damager => tHero.soldier.meleeDamager;
        private int healPoint;
        private int igniteLevel;
        private SkillCauseDamager skillCauseDamager;
        private List<Damageable> targets;
        private Transform[] shotPoints;
        private BulletData bulletData;

        /// <summary>
        /// Also blocked while the hero cannot use its base skills.
        /// </summary>
        protected override bool SkillCanUse => base.SkillCanUse && tHero.CanUseBaseSkill;

        protected override void LoadThing()
        {
            // Ignite and healing start at zero and are only turned on by levels 3 and 6.
            healPoint = 0;
            igniteLevel = 0;
            skillCauseDamager = new SkillCauseDamager(skillData.Damager.damagerParameter);
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_2()
        {
            Cd.ExtraValue -= data.Level_2.Time;
        }

        protected override void SetLevel_3()
        {
            healPoint = data.Level_3.helPoint;
        }

        protected override void SetLevel_4()
        {
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SetLevel_5()
        {
            Cd.ExtraValue -= data.Level_5.Time;
        }

        protected override void SetLevel_6()
        {
            igniteLevel = data.Level_6.extraLevel;
        }

        /// <summary>
        /// Needs at least three shot points, since SkillTakeEffect reads indexes 0 to 2.
        /// </summary>
        public void InitSkill(Transform[] shotPoints, BulletData bulletData)
        {
            this.shotPoints = shotPoints;
            this.bulletData = bulletData;
        }


        protected override void SkillTakeEffect()
        {
            var targetPoses = new List<Vector3>();
            var damageables = damager.Damageables;
            // Always fills three positions: one target is shot three times, two targets get one
            // shot each plus a random repeat, three get one each.
            switch (damageables.Count)
            {
                case 0:
                    // With no targets the soldier's own targetPosList is used in place of the new
                    // list, and its first three entries are read.
                    targetPoses = tHero.soldier.targetPosList;
                    break;
                case 1:
                    targetPoses.Add(damageables[0].go.CenterPos);
                    targetPoses.Add(damageables[0].go.CenterPos);
                    targetPoses.Add(damageables[0].go.CenterPos);
                    break;
                case 2:
                    targetPoses.Add(damageables[0].go.CenterPos);
                    targetPoses.Add(damageables[1].go.CenterPos);
                    // Random.Range with integers excludes the upper bound, so this picks index 0
                    // or 1.
                    targetPoses.Add(damageables[Random.Range(0, 2)].go.CenterPos);
                    break;
                case 3:
                    targetPoses.Add(damageables[0].go.CenterPos);
                    targetPoses.Add(damageables[1].go.CenterPos);
                    targetPoses.Add(damageables[2].go.CenterPos);
                    break;
                default:
                {
                    // With four or more targets the first is always hit, and the other two are
                    // distinct random picks from index 1 upward; with four targets that is two of
                    // indexes 1, 2 and 3.
                    targetPoses.Add(damageables[0].go.CenterPos);
                    var index = Random.Range(1, damageables.Count);

                    var index1 = Random.Range(1, damageables.Count);
                    // Redraws until the second pick differs; with at least four targets there are
                    // three candidates, so the loop ends.
                    while (index1 == index)
                    {
                        index1 = Random.Range(1, damageables.Count);
                    }

                    targetPoses.Add(damageables[index].go.CenterPos);
                    targetPoses.Add(damageables[index1].go.CenterPos);
                    break;
                }
            }


            BulletManager.Instance.Shot_Medusa_Laser_Bullet(bulletData, shotPoints[0].position,
                targetPoses[0], damager, skillCauseDamager, OnHit);
            // Shots two and three are delayed, and the closures read targetPoses and shotPoints
            // when they fire.
            AGOwner.DelayExecute(0.06f, () =>
            {
                BulletManager.Instance.Shot_Medusa_Laser_Bullet(bulletData, shotPoints[1].position,
                    targetPoses[1], damager, skillCauseDamager, OnHit);
            });
            AGOwner.DelayExecute(0.13f, () =>
            {
                BulletManager.Instance.Shot_Medusa_Laser_Bullet(bulletData, shotPoints[2].position,
                    targetPoses[2], damager, skillCauseDamager, OnHit);
            });
        }

        protected virtual void OnHit(Bullet bullet, Damageable damageable)
        {
            // Ignite goes on the hit target's Buffable at the level set by level 6.
            if (igniteLevel > 0)
            {
                damageable.go.GetAbComponent<buff.Buffable>().AddUnstackableBuff<buff.Buff_DragonIgnite>(tHero.soldier)
                    .AddBuffLevel(igniteLevel);
            }

            if (healPoint > 0)
            {
                // Each hit heals, so three hits heal three times the level 3 value.
                tHero.soldier.soldierDamageable.GainHealthWithFx(healPoint);
            }
        }
    }
}
