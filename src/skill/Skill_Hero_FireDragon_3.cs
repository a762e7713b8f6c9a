/*
 * Runs a screen-wide fire rain for the dragon hero. DropBomb tints the screen red, deals the
 * damage total in five ticks half a second apart to every target the soldier's damager finds, and
 * schedules a random number of gravity bullets at shuffled drop points. Camera shake and removing
 * the tint both last until the final bomb has been scheduled plus one second. InitSkill must run
 * first, since it creates the drop point queues that DelayDrop reads.
 */
using System.Collections.Generic;
using buff;
using data;
using DG.Tweening;
using game.Bullet;
using hero;
using item;
using other;
using plug;
using so;
using ui;
using UnityEngine;
using UnityEngine.Events;

namespace skill
{
    public class Skill_Hero_FireDragon_3 : Skill_Hero_FireDragon<Skill_Hero_FireDragon_3_Data>
    {
        /// <summary>
        /// The total over all ticks; each tick deals damage divided by times, so 400 over 5 ticks
        /// is 80 per tick.
        /// </summary>
        private int damage = 400;

        private int times = 5;
        private float interval = 0.5f;

        private BulletData bulletData;
        private int igniteLevel;
        private Transform dropParent;
        public Queue<Transform> dropPosList;
        private Queue<Transform> list;
        private int extraDamage;
        /// <summary>
        /// Collects targets that lacked ignite at some tick of the current cast; cleared at the
        /// start of each DropBomb.
        /// </summary>
        private List<Damageable> noDragonIgnite = new List<Damageable>();
        private DamagerSkillParameter damagerSkillParameter;
        private SkillCauseDamager skillCauseDamager;
        private float delayTime;

        private Soldier_FireDragon soldierFireDragon => Hero_FireDragon.hero_FireDragon.soldier;


        protected override bool SkillCanUse => base.SkillCanUse && tHero.CanUseBaseSkill;

        protected override void DataInit()
        {
            damage = 400;
            base.DataInit();
            // Sets the damager's attack to one tick's share, 400 / 5 = 80, with zero hit range.
            skillData.Damager.damagerParameter.IsAoe = true;
            skillData.Damager.damagerParameter.hitRange = 0f;
            skillData.Damager.damagerParameter.MaxAtk = damage / times;
            skillData.Damager.damagerParameter.MinAtk = damage / times;
            skillCauseDamager = new SkillCauseDamager(skillData.Damager.damagerParameter);
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_2()
        {
            damage += data.Level_2.ExtraDamageValue;
        }

        protected override void SetLevel_3()
        {
            igniteLevel += data.Level_3.extraLevel;
        }

        protected override void SetLevel_4()
        {
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SetLevel_5()
        {
            igniteLevel += data.Level_5.extraLevel;
        }

        protected override void SetLevel_6()
        {
            // Split across the ticks like the base damage, so 100 extra over 5 ticks adds 20 per
            // tick.
            extraDamage = data.Level_6.ExtraDamageValue / times;
        }


        protected override void SkillTakeEffect()
        {
            soldierFireDragon.Skill_3();
            DropBomb();
        }


        public void InitSkill(Transform dropParent, BulletData bulletData)
        {
            // The drop parent is reparented next to the hero and placed at the world origin, so
            // its children give fixed world drop positions.
            dropParent.SetParent(tHero.transform.parent);
            list = new Queue<Transform>();
            dropParent.transform.position = Vector3.zero;
            this.bulletData = bulletData;
            dropPosList = new Queue<Transform>();
            for (int i = 0; i < dropParent.childCount; i++)
            {
                // Each child of the drop parent becomes a drop point.
                dropPosList.Enqueue(dropParent.GetChild(i));
            }
        }

        public void DropBomb()
        {
            ColorFilter_Panel.ShowMask(Color.red, 0.5f);
            noDragonIgnite.Clear();
            tHero.LoopDelayExecute(interval,times, index =>
            {
                // Searches 30 units around the world origin on every tick.
                foreach (var damageable in soldierFireDragon.meleeDamager.normalCauseDamager
                             .FindAttackTargets(Vector3.zero, 30))
                {
                    // Checked before this tick's ignite is added, so a target first ignited now is
                    // still recorded here.
                    if (!damageable.go.GetAbComponent<Buffable>().HadUnstackableBuff<Buff_DragonIgnite>())
                    {
                        noDragonIgnite.Add(damageable);
                    }

                    var finalDamage = damage / times;
                    // Ticks 4 and 2 add one ignite level once the skill is above level 2, and tick
                    // 0 does once it is above level 4.
                    if (index == 4 && level > 2)
                    {
                        damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_DragonIgnite>(soldierFireDragon)
                            .AddBuffLevel(1);
                    }
                    else if (index == 2 && level > 2)
                    {
                        damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_DragonIgnite>(soldierFireDragon)
                            .AddBuffLevel(1);
                    }
                    else if (index == 0 && level > 4)
                    {
                        damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_DragonIgnite>(soldierFireDragon)
                            .AddBuffLevel(1);
                    }

                    // Only targets never recorded here during this cast get the extra damage.
                    if (!noDragonIgnite.Contains(damageable))
                    {
                        finalDamage += extraDamage;
                    }

                    // The per-tick amount is passed explicitly, so later changes to damage through
                    // level 2 take effect here.
                    soldierFireDragon.meleeDamager.CauseDamage(skillCauseDamager, damageable, finalDamage);
                }
            });
            var isR = Extend.RandomBy100Percent(50);
            // Integer Random.Range gives 18 to 23, and DelayDrop schedules one drop more than
            // that, so 19 to 24 bombs.
            var randDropCount = Random.Range(18, 24);
            delayTime = 0;
            // DelayDrop recurses synchronously, so delayTime already holds the last bomb's delay
            // when the next two lines read it.
            DelayDrop(randDropCount, isR);
            CameraShake.Instance.ShakeCamera(1, delayTime + 1);
            tHero.DelayExecute(delayTime + 1, () => { ColorFilter_Panel.HideMask(0.5f); });
        }

        private void DelayDrop(int index, bool toRight)
        {
            // Each bomb adds 0 to 0.2 seconds to the running delay, so bombs land one after
            // another.
            var delay = Random.Range(0f, 0.2f);
            delayTime += delay;
            tHero.DelayExecute(delayTime, () =>
            {
                // When every drop point has been used, a fresh shuffle of all points refills the
                // queue, so points only repeat after all have been used.
                if (list.Count < 1)
                {
                    list = Shuffle.ShuffleItem(dropPosList);
                }

                DropBomb(list.Dequeue().position, toRight);
            });
            if (index > 0)
                DelayDrop(index - 1, toRight);
        }


        private void DropBomb(Vector3 randomPos, bool toRight = false)
        {
            BulletManager.Instance.DropGravityBullet(bulletData, randomPos, toRight, tHero.soldier.meleeDamager,
                skillCauseDamager, (bullet, damageable) => OnHit(damageable));
        }

        /// <summary>
        /// Bomb hits add ignite only after levels 3 or 5 have raised igniteLevel.
        /// </summary>
        private void OnHit(Damageable damageable)
        {
            if (igniteLevel > 0)
            {
                damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_DragonIgnite>(tHero.soldier)
                    .AddBuffLevel(igniteLevel);
            }
        }
    }
}
