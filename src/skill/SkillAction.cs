/*
 * Binds a hero skill to three input actions and turns their callbacks into a small flow. Press on
 * a Ready skill enters checking, which is aiming mode. Execute while Checking uses the skill, and
 * Cancel while Checking quits and cancels it. Subclasses override the EnterCheck, Execute and
 * QuitCheck hooks; the input handlers only decide when to call them. Listeners are added in the
 * constructor and removed in Dispose, and SkillEnable switches all three inputs together.
 */
using game.manager;
using hero;
using other;
using ui;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Events;
using so;

namespace skill
{
    public class SkillAction
    {
        public readonly HeroSkill skill;
        public readonly data.ActionThing Skill_Press;
        private readonly data.ActionThing Skill_Execute;
        private readonly data.ActionThing Skill_Cancel;
        protected bool lockState;/// 需要解锁延迟执行 不然SKill_Press和skill_Cancel执行的方法无序

        protected SkillAction(HeroSkill skill, data.ActionThing skill_Press, data.ActionThing skill_Execute, data.ActionThing skill_Cancel)
        {
            this.skill = skill;
            Skill_Press = skill_Press;
            Skill_Execute = skill_Execute;
            Skill_Cancel = skill_Cancel;
            // Any of the three inputs may be null; a null input is simply not bound.
            Skill_Press?.AddListener(Press);
            Skill_Execute?.AddListener(Execute);
            Skill_Cancel?.AddListener(Cancel);
        }

        /// <summary>
        /// 按下按键进入 生成Flag等提示
        /// </summary>
        protected virtual void Press(InputAction.CallbackContext action)
        {
            if (!skill.IsSkillCanUse) { return; }
            if (action.phase == InputActionPhase.Performed && skill.skillState == SkillState.Ready)
            {
                lockState = true;
                skill.AGOwner.DelayExecute(0.1f, () => { lockState = false; });
                EnterCheck();
            }
        }

        /// <summary>
        /// 瞬时释放技能 退出选点(Flag)
        /// </summary>
        protected virtual void Execute(InputAction.CallbackContext action)
        {
            if (action.phase == InputActionPhase.Performed &&
                 skill.skillState == SkillState.Checking)
            {
                Execute();
            }
        }

        /// <summary>
        /// 退出选点模式<p>
        ///  取消技能
        /// </summary>
        protected virtual void Cancel(InputAction.CallbackContext action)
        {
            // Drops any cancel that arrives while the press lock is set, which is within 0.1 s of
            // entering check.
            if (lockState) { return; }
            if (action.phase == InputActionPhase.Performed &&
                skill.skillState == SkillState.Checking)
            {
                QuitCheck();
            }
        }

        /// <summary>
        /// 进入准备技能状态 Hero特殊
        /// </summary>
        protected virtual void EnterCheck()
        {
            skill.EnterCheck();
        }

        /// <summary>
        /// 释放技能
        /// </summary>
        protected virtual void Execute()
        {
            skill.UseSkill();
        }

        /// <summary>
        /// 退出选点模式<p>
        ///  取消技能<p>
        /// Hero会直接重写
        /// </summary>
        protected virtual void QuitCheck()
        {
            skill.CancelSkill();
        }
        /// <summary>
        /// 控制Skill的所有输入 默认传false让skillmanager传其他参数
        /// </summary>
        /// <param name="enable"></param>
        public void SkillEnable(bool enable)
        {
            // Only non-move actions are also gated by the current hero's Enable flag; move actions
            // follow the argument alone.
            if (this is Hero_Move_SkillAction == false)
            {
                enable = enable && BaseHero.Hero.Enable;
            }
            Skill_Press?.Enable(enable);
            Skill_Execute?.Enable(enable);
            Skill_Cancel?.Enable(enable);
        }
        public void Dispose()
        {
            // Unbinds the three inputs, so key presses stop driving this skill.
            Skill_Press?.RemoveAllListeners();
            Skill_Execute?.RemoveAllListeners();
            Skill_Cancel?.RemoveAllListeners();
        }

        public void QuitSkillCheck()
        {
            // A public way to quit from outside input handling; it runs the overridable hook, so
            // hero actions also lift their blocks.
            QuitCheck();
        }
    }
}
