using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace so
{
    /// <summary>
    /// The map 4 skill map: the pointer's moves, the click that uses the brewed potion (left mouse
    /// button, gamepad south), a cancel (right mouse button, gamepad east), and the sword's slash
    /// (F) once the player carries it. Their handlers are the ones last registered,
    /// so the objects of a reloaded level replace the ones before.
    /// </summary>
    public class Map4_Skill_InputAction : BaseInputAction<Map4_Skill_InputAction>
    {
        private UnityAction<InputAction.CallbackContext> moveCursor;
        private UnityAction<InputAction.CallbackContext> click;
        private UnityAction<InputAction.CallbackContext> cancel;
        private UnityAction<InputAction.CallbackContext> slash;

        protected override string MapName => "Map4_Skill";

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

            InputAction slashAction = AddAction("Slash", InputActionType.Button);
            slashAction.AddBinding("<Keyboard>/f");
            Listen(slashAction, context => slash?.Invoke(context));
        }

        public void Map4_SkillRegisterAction(UnityAction<InputAction.CallbackContext> moveCursor,
            UnityAction<InputAction.CallbackContext> click, UnityAction<InputAction.CallbackContext> cancel)
        {
            this.moveCursor = moveCursor;
            this.click = click;
            this.cancel = cancel;
        }

        public void Map4_SkillRegisterSlash(UnityAction<InputAction.CallbackContext> slash)
        {
            this.slash = slash;
        }
    }
}
