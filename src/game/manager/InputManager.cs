using other;
using UnityEngine.InputSystem;

namespace game.manager
{
    /// <summary>
    /// Follows the control scheme the player is using, as Unity's PlayerInput switches it: the
    /// device of the last key, button, stick or pointer move names it, "Keyboard" for the keyboard
    /// and mouse and "Gamepad" for a gamepad. It starts as "Keyboard". The input maps (Ui,
    /// GamePlay, HeroSkill and the map skill maps) start it when the first of them is built.
    /// </summary>
    public class InputManager : Class_Singleton<InputManager>
    {
        private InputAction anyControl;

        public string currentControlScheme { get; private set; } = "Keyboard";

        protected override void Init()
        {
            base.Init();
            anyControl = new InputAction("InputManager_AnyControl", InputActionType.PassThrough);
            anyControl.AddBinding("<Keyboard>/anyKey");
            anyControl.AddBinding("<Mouse>/leftButton");
            anyControl.AddBinding("<Mouse>/rightButton");
            anyControl.AddBinding("<Mouse>/middleButton");
            anyControl.AddBinding("<Mouse>/position");
            anyControl.AddBinding("<Gamepad>/buttonSouth");
            anyControl.AddBinding("<Gamepad>/buttonEast");
            anyControl.AddBinding("<Gamepad>/buttonWest");
            anyControl.AddBinding("<Gamepad>/buttonNorth");
            anyControl.AddBinding("<Gamepad>/leftShoulder");
            anyControl.AddBinding("<Gamepad>/rightShoulder");
            anyControl.AddBinding("<Gamepad>/leftTrigger");
            anyControl.AddBinding("<Gamepad>/rightTrigger");
            anyControl.AddBinding("<Gamepad>/start");
            anyControl.AddBinding("<Gamepad>/select");
            anyControl.AddBinding("<Gamepad>/leftStickPress");
            anyControl.AddBinding("<Gamepad>/rightStickPress");
            anyControl.AddBinding("<Gamepad>/leftStick");
            anyControl.AddBinding("<Gamepad>/rightStick");
            anyControl.AddBinding("<Gamepad>/dpad");
            anyControl.performed += ControlUsed;
            anyControl.Enable();
        }

        private void ControlUsed(InputAction.CallbackContext context)
        {
            currentControlScheme = context.control.device is Gamepad ? "Gamepad" : "Keyboard";
        }
    }
}
