/*
 * Handles input for a hero's movement skill. Pressing enters aiming, which blocks UI skill input
 * and the hero's other skills; executing hands the skill to the skill manager's move path;
 * quitting restores the other skills and cancels. Unlike the general hero action, entry also
 * requires the hero's heroCanMove flag and execute requires the move skill's CanUse.
 * Auto-triggered skills are ignored at every step.
 */
using data;
using game.manager;
using hero;
using other;
using so;
using UnityEngine.Events;
using ui;

namespace skill
{
    public class Hero_Move_SkillAction : Hero_SkillAction
    {
        private readonly BaseHero hero;
        private HeroMove_Skill moveSkill;

        public Hero_Move_SkillAction(BaseHero hero, HeroSkill skill, ActionThing skill_Press, ActionThing skill_Execute, ActionThing skill_Cancel) : base(hero, skill, skill_Press, skill_Execute, skill_Cancel)
        {
            this.hero = hero;
            moveSkill = skill as HeroMove_Skill;
        }

        protected override void EnterCheck()
        {
            if (GameManager.GameState == GameState.Pause || skill.skillData.triggerType == TriggerType.Auto || !hero.heroCanMove) { return; }
            hero.skillManager.DisableOtherSkill(this);
            Ui_InputAction.Instance.HeroSkillBlock = true;
            skill.EnterCheck();
            PinTextMeshPro.Instance.Hide();
        }

        protected override void Execute()
        {
            // A refused execute leaves aiming active, so the UI block and the disabled skills stay
            // in place until QuitCheck runs.
            if (skill.skillData.triggerType == TriggerType.Auto || !moveSkill.CanUse) { return; }
            Ui_InputAction.Instance.HeroSkillBlock = false;
            hero.skillManager.UseMoveSkill(skill);
            // Other skills are re-enabled only after the manager has received the move.
            hero.skillManager.EnableOtherSkill(this);
        }

        protected override void QuitCheck()
        {
            if (skill.skillData.triggerType == TriggerType.Auto) { return; }
            Ui_InputAction.Instance.HeroSkillBlock = false;
            hero.skillManager.EnableOtherSkill(this);
            skill.CancelSkill();
        }
    }
}
