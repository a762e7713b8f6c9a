using UnityEngine.InputSystem;

namespace so
{
    /// <summary>
    /// The UI map. Click (left mouse button, gamepad south) is raised as "Ui_Click" on EventCenter
    /// (the cursor, the dialogue panel and, in a level, DetailManager hear it); while a hero skill
    /// aims (HeroSkillBlock) it is raised as "Hero_Click" instead, which only the cursor hears.
    /// Cancel (right mouse button, Escape, gamepad east) is raised as "Ui_Cancel"; the pointer's
    /// moves and the gamepad's d-pad as "Ui_MouseMove". Every event carries the action's
    /// CallbackContext, once for each of started, performed and canceled.
    /// </summary>
    public class Ui_InputAction : BaseInputAction<Ui_InputAction>
    {
        private InputAction click;
        private InputAction cancel;
        private InputAction mouseMove;
        private InputAction navigate;

        /// <summary>
        /// Set while a hero skill chooses its point, so that the click confirming it reaches the
        /// hero only.
        /// </summary>
        public bool HeroSkillBlock { get; set; }

        protected override string MapName => "UI";

        protected override void CreateActions()
        {
            click = AddAction("Click", InputActionType.Button);
            click.AddBinding("<Mouse>/leftButton");
            click.AddBinding("<Gamepad>/buttonSouth");
            Listen(click, Click);

            cancel = AddAction("Cancel", InputActionType.Button);
            cancel.AddBinding("<Mouse>/rightButton");
            cancel.AddBinding("<Keyboard>/escape");
            cancel.AddBinding("<Gamepad>/buttonEast");
            Listen(cancel, Cancel);

            mouseMove = AddAction("MouseMove", InputActionType.PassThrough);
            mouseMove.AddBinding("<Mouse>/position");
            Listen(mouseMove, MouseMove);

            navigate = AddAction("Navigate", InputActionType.Value);
            navigate.AddBinding("<Gamepad>/dpad");
            Listen(navigate, MouseMove);
        }

        /// <summary>
        /// A scene change drops the block of a skill that was still aiming.
        /// </summary>
        public override void BeforeSceneChange()
        {
            base.BeforeSceneChange();
            HeroSkillBlock = false;
        }

        /// <summary>
        /// Switches Click and Cancel alone; the next Enable(true) turns them on again.
        /// </summary>
        public void EnableConfirmAndCancel(bool enable)
        {
            SetActionEnable(click, enable && this.enable);
            SetActionEnable(cancel, enable && this.enable);
        }

        private void Click(InputAction.CallbackContext context)
        {
            if (HeroSkillBlock)
            {
                BaseEvent<EventCenter>.Instance.EventTrigger("Hero_Click", context);
                return;
            }
            BaseEvent<EventCenter>.Instance.EventTrigger("Ui_Click", context);
        }

        private void Cancel(InputAction.CallbackContext context)
        {
            BaseEvent<EventCenter>.Instance.EventTrigger("Ui_Cancel", context);
        }

        private void MouseMove(InputAction.CallbackContext context)
        {
            BaseEvent<EventCenter>.Instance.EventTrigger("Ui_MouseMove", context);
        }
    }
}
