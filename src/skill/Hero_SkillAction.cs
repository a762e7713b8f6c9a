/*
 * A hero-specific input layer over SkillAction that routes presses by trigger type. SelectPos
 * skills enter aiming, blocking UI skill input and the hero's other skills until execute or quit
 * restores them. Immediate skills play their animation at once. Execution goes through the skill
 * manager's animation calls, and one disable check gates entry, execute and quit.
 */
using data;
using game.manager;
using hero;
using other;
using so;
using UnityEngine.Events;

namespace skill
{
    public class Hero_SkillAction : SkillAction
    {
        private readonly BaseHero hero;
        /// <summary>
        /// Raised when a press or execute for a SelectPos or Immediate skill is refused; it may be
        /// left null.
        /// </summary>
        public UnityAction cantUse;

        /// <summary>
        /// True while the game is paused, for auto-triggered skills, while the hero's state is
        /// locked, or when the hero is disabled.
        /// </summary>
        private bool SkillDisable => GameManager.GameState == GameState.Pause || skill.skillData.triggerType == TriggerType.Auto || hero.stateLock || !hero.Enable;

        public Hero_SkillAction(BaseHero hero, HeroSkill skill, ActionThing skill_Press, ActionThing skill_Execute, ActionThing skill_Cancel) : base(skill, skill_Press, skill_Execute, skill_Cancel)
        {
            this.hero = hero;
        }

        public void TryUseSkill()
        {
            // An entry point outside key input; it skips the Performed-phase and Ready checks that
            // Press applies.
            if (!skill.IsSkillCanUse) { return; }
            EnterCheck();
        }

        protected override void EnterCheck()
        {
            if (SkillDisable) { return; }
            switch (skill.skillData.triggerType)
            {
                case TriggerType.SelectPos:
                    Ui_InputAction.Instance.HeroSkillBlock = true;
                    hero.skillManager.DisableOtherSkill(this);
                    skill.EnterCheck();
                    ui.PinTextMeshPro.Instance.Hide();
                    break;
                case TriggerType.Immediate:
                    if (skill.IsSkillCanUse)
                    {
                        SkillImmediateExecute();
                    }
                    break;
            }
        }

        protected override void Execute()
        {
            switch (skill.skillData.triggerType)
            {
                case TriggerType.SelectPos:
                case TriggerType.Immediate:
                    if (!SkillDisable && skill.IsSkillCanUse)
                    {
                        SkillExecute();
                    }
                    else
                    {
                        cantUse?.Invoke();
                    }
                    break;
            }
        }

        protected override void Press(UnityEngine.InputSystem.InputAction.CallbackContext action)
        {
            // Only the Performed phase counts, so the other callbacks from the same key do
            // nothing.
            if (action.phase != UnityEngine.InputSystem.InputActionPhase.Performed) { return; }
            // Unlike the base Press, a refused press is not silent: it can raise cantUse.
            if (skill.IsSkillCanUse && skill.skillState == SkillState.Ready)
            {
                // Until the 0.1 s delay clears this lock, the Cancel handler ignores input, so a
                // cancel from the same key press cannot undo this entry.
                lockState = true;
                skill.AGOwner.DelayExecute(0.1f, () => { lockState = false; });
                EnterCheck();
            }
            else
            {
                // A press while the skill is already aiming is not reported as refused.
                if (skill.skillState != SkillState.Checking)
                {
                    switch (skill.skillData.triggerType)
                    {
                        case TriggerType.SelectPos:
                        case TriggerType.Immediate:
                            cantUse?.Invoke();
                            break;
                    }
                }
            }
        }

        private void SkillExecute()
        {
            Ui_InputAction.Instance.HeroSkillBlock = false;
            hero.skillManager.PlaySkillAnim(skill);
            hero.skillManager.EnableOtherSkill(this);
        }

        private void SkillImmediateExecute()
        {
            Ui_InputAction.Instance.HeroSkillBlock = false;
            hero.skillManager.PlayImmediateSkillAnim(skill);
            hero.skillManager.EnableOtherSkill(this);
        }

        protected override void QuitCheck()
        {
            // While disabled, for example when paused, a quit is ignored, so aiming and the blocks
            // it set stay in place.
            if (SkillDisable) { return; }
            Ui_InputAction.Instance.HeroSkillBlock = false;
            hero.skillManager.EnableOtherSkill(this);
            skill.CancelSkill();
        }
    }
}
