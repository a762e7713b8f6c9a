/*
 * FireDragon's first skill and its ignite passives. Casting makes the soldier play Skill_1. The
 * public Skill_1CauseDamage plays fx and a camera shake, then 0.07 s later deals range damage at
 * the aimed point, and each hit adds igniteLevel ignite through OnHit. From level 3,
 * AddAttackIgnite adds atkIgniteLevel of ignite to targets it is given. Above level 5,
 * BuringIgnite spreads ignite to nearby enemies, damages them and clears the source's ignite. The
 * level setters raise these values or shorten the cooldown.
 */
using UnityEngine;
using so;
using other;
using game;
using buff;
using Enemy;
using hero;
using plug;
using soldier;
using item;

namespace skill
{
    public class Skill_Hero_FireDragon_1 : Skill_Hero_FireDragon<so.Skill_Hero_FireDragon_1_Data>
    {
        /// <summary>
        /// 技能目标位置
        /// </summary>
        private Vector3 targetPos;
        public plug.SkillCauseDamager skillCauseDamager;
        /// <summary>
        /// 点燃等级
        /// </summary>
        private int igniteLevel = 1;
        /// <summary>
        /// 攻击被动附加点燃等级
        /// </summary>
        private int atkIgniteLevel = 1;
        /// <summary>
        /// 点燃效果附加的点燃等级
        /// </summary>
        private int burningIgniteLevel = 2;
        /// <summary>
        /// 点燃效果附加的点燃伤害
        /// </summary>
        private int burningIgniteDamage = 300;

        protected override bool SkillCanUse => base.SkillCanUse && tHero.CanUseBaseSkill;

        private Soldier_FireDragon soldierFireDragon => global::hero.Hero_FireDragon.hero_FireDragon.soldier;

        protected override void DataInit()
        {
            // Reset and damager built before base setup, so anything that setup triggers sees a
            // fresh igniteLevel and an existing damager.
            igniteLevel = 1;
            skillCauseDamager = new SkillCauseDamager(skillData.Damager.damagerParameter);
            // Every target this damager hits gets ignite through OnHit.
            skillCauseDamager.AddOnDamageEvent(OnHit);
            base.DataInit();
        }

        protected override void SetLevel_1()
        {
            igniteLevel += data.Level_1.extraLevel;
        }

        protected override void SetLevel_2()
        {
            Cd.ExtraValue -= data.Level_2.Time;
        }

        protected override void SetLevel_3()
        {
            atkIgniteLevel = data.Level_3.extraLevel;
        }

        protected override void SetLevel_4()
        {
            igniteLevel += data.Level_4.extraLevel;
        }

        protected override void SetLevel_5()
        {
            Cd.ExtraValue -= data.Level_5.Time;
        }

        protected override void SetLevel_6()
        {
            burningIgniteDamage = data.Level_6.IgniteDamage;
            burningIgniteLevel = data.Level_6.GiveIgniteLevel;
        }

        private void OnHit(Damageable damageable)
        {
            // Adds the unstackable ignite buff to the hit object's Buffable, with the soldier as
            // source, and raises its level by igniteLevel.
            damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_DragonIgnite>(soldierFireDragon).AddBuffLevel(igniteLevel);
        }

        /// <summary>
        /// 攻击被动
        /// </summary>
        /// <param name="damageable"></param>
        public void AddAttackIgnite(Damageable damageable)
        {
            // Applies only from level 3 on, and only to a living, non-null target.
            if(level > 2 && damageable != null && damageable.isAlive)
            {
                damageable.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_DragonIgnite>(soldierFireDragon).AddBuffLevel(atkIgniteLevel);
            }
        }

        protected override void SkillTakeEffect()
        {
            soldierFireDragon.Skill_1();
        }

        /// <summary>
        /// 技能1造成伤害
        /// </summary>
        public void Skill_1CauseDamage()
        {
            FxPlayer.PlayFx("Fx_Hero6_Skill_1", targetPos);
            FadeFxPlayer.RandomShadow(targetPos + new Vector3(-0.13f, -0.4f), 1.5f, 2, 0);
            CameraShake.Instance.ShakeCamera(3, 0.5f);
            // Damage lands 0.07 s after the fx, at whatever targetPos holds when the delay ends.
            AGOwner.DelayExecute(0.07f, () =>
            {
                soldierFireDragon.meleeDamager.SkillCauseRangeDamage(skillCauseDamager, targetPos);
            });
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            SkillChecker.Instance.EnterCheck(skillData.icon);
            SkillChecker.Instance.FollowMouse();
        }
        protected override void Checking()
        {
            SkillChecker.Instance.FollowMouse();
            // The last cursor point seen while aiming becomes the damage centre.
            targetPos = GameCursor.worldPosition;
        }

        /// <summary>
        /// 技能4效果
        /// </summary>
        /// <param name="damageable"></param>
        public void BuringIgnite(Damageable damageable)
        {
            // Level 6 and above only.
            if(level > 5)
            {
                FxPlayer.PlayFx("Fx_Hero6_PerkSkill", damageable.go.CenterPos);
                // Searches 2 units around the burning enemy's centre.
                foreach(Damageable enemy in soldierFireDragon.meleeDamager.normalCauseDamager.FindAttackTargets(damageable.go.CenterPos, 2f))
                {
                    // If the source is among the results, it gets no new ignite but is still
                    // damaged.
                    if (enemy != damageable)
                    {
                        enemy.go.GetAbComponent<Buffable>().AddUnstackableBuff<Buff_DragonIgnite>(soldierFireDragon).AddBuffLevel(burningIgniteLevel);
                    }
                    soldierFireDragon.meleeDamager.CauseDamage(soldierFireDragon.meleeDamager.normalCauseDamager, enemy, burningIgniteDamage);
                }
                // The source's ignite is removed after spreading, so it stops burning.
                damageable.go.GetAbComponent<Buffable>().RemoveUnstackableBuff<Buff_DragonIgnite>();
            }    
        }
    }
}
