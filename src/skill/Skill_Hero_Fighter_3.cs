/*
 * Fighter's finisher skill. It is castable only while the hero is enabled, can teleport out and
 * holds at least 3 JiYiPoint; casting has the soldier run UseSkill3. Aiming shows the skill icon
 * following the mouse. CanUse accepts every position, so the aim never blocks. Levels 1 and 4
 * shorten the cooldown.
 */
using game;
using item;
using other;
using UnityEngine;

namespace skill
{
    public class Skill_Hero_Fighter_3 : Skill_Hero_Fighter<so.Skill_Hero_Fighter_3_Data>
    {
        /// <summary>
        /// 能否释放
        /// </summary>
        public bool CanFight
        {
            get
            {
                // For example, 2 points block the cast and 3 allow it.
                return tHero.JiYiPoint >= 3;
            }
        }

        protected override bool SkillCanUse => base.SkillCanUse && this.hero.Enable && this.hero.heroCanTeleOut && CanFight;
        private bool canUse;

        protected override void LoadThing()
        {
        }

        protected override void SetLevel_1()
        {
            Cd.ExtraValue -= data.Level_1.Time;
        }

        protected override void SetLevel_3()
        {

        }

        protected override void SetLevel_4()
        {
            Cd.ExtraValue -= data.Level_4.Time;
        }

        protected override void SkillTakeEffect()
        {
            tHero.soldier.UseSkill3();
        }

        public override void EnterCheck()
        {
            base.EnterCheck();
            // The lambda lets the checker read canUse as Checking updates it.
            SkillChecker.Instance.EnterCheck(skillData.icon, () => canUse);
        }
        public override void CancelSkill()
        {
            base.CancelSkill();
            canUse = true;
        }
        protected override void Checking()
        {
            // Runs on each aiming update and always sets canUse to true here.
            canUse = CanUse();
            SkillChecker.Instance.FollowMouse();
        }

        private bool CanUse()
        {
            return true;
        }
    }
}
