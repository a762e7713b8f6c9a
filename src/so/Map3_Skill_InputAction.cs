using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace so
{
    /// <summary>
    /// The map 3 skill map, on while a map skill chooses its point: the pointer's moves, the click
    /// that uses the skill (left mouse button, gamepad south) and the cancel (right mouse button,
    /// gamepad east). Their handlers are the ones the last Map3_SkillRegisterAction gave, so the
    /// Map3Thing of a reloaded level replaces the one before.
    /// </summary>
    public class Map3_Skill_InputAction : BaseInputAction<Map3_Skill_InputAction>
    {
        private UnityAction<InputAction.CallbackContext> moveCursor;
        private UnityAction<InputAction.CallbackContext> click;
        private UnityAction<InputAction.CallbackContext> cancel;

        protected override string MapName => "Map3_Skill";

        protected override void CreateActions()
        {
            InputAction moveCursorAction = AddAction("MoveCursor", InputActionType.PassThrough);
            moveCursorAction.AddBinding("<Mouse>/position");
            Listen(moveCursorAction, context => moveCursor?.Invoke(context));

            InputAction clickAction = AddAction("Click", InputActionType.Button);
            clickAction.AddBinding("<Mouse>/leftButton");
            clickAction.AddBinding("<Gamepad>/buttonSouth");
            Listen(clickAction, context => click?.Invoke(context));

            InputAction cancelAction = AddAction("Cancel", InputActionType.Button);
            cancelAction.AddBinding("<Mouse>/rightButton");
            cancelAction.AddBinding("<Gamepad>/buttonEast");
            Listen(cancelAction, context => cancel?.Invoke(context));
        }

        public void Map3_SkillRegisterAction(UnityAction<InputAction.CallbackContext> moveCursor,
            UnityAction<InputAction.CallbackContext> click, UnityAction<InputAction.CallbackContext> cancel)
        {
            this.moveCursor = moveCursor;
            this.click = click;
            this.cancel = cancel;
        }
    }
}
