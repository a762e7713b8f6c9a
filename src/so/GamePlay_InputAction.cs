using game;
using game.Detail;
using Player;
using UnityEngine.InputSystem;

namespace so
{
    /// <summary>
    /// The player's map, on while the player may act. Move (W A S D, gamepad left stick) is raised
    /// as "GamePlay_Move" on EventCenter, with the Vector2 in the context, and Dance (X) as
    /// "GamePlay_Dance". Interactive (E, gamepad west) goes to the nearest thing the player can
    /// interact with (its press, and its release to the same thing, as a tower's charge needs);
    /// PickUp (Space, gamepad north) to the player's PressSpace; Throw (left mouse button, gamepad
    /// right trigger) to the carried box; the middle mouse button resets the camera and the wheel
    /// goes to CameraManager.MouseScroll. Built with the first level, it also gives the UI map's
    /// "Ui_Click" to DetailManager, which shows the unit or works the scene item clicked.
    /// </summary>
    public class GamePlay_InputAction : BaseInputAction<GamePlay_InputAction>
    {
        private InputAction move;
        private InputAction interactive;
        private InputAction pickUp;
        private InputAction throwAction;
        private InputAction dance;
        private InputAction resetCamera;
        private InputAction mouseScroll;

        private bool danceDisabled;

        /// <summary>
        /// The thing the held interaction key started on; it hears the release too.
        /// </summary>
        private IInteractiveable interacting;

        protected override string MapName => "GamePlay";

        protected override void Init()
        {
            base.Init();
            BaseEvent<EventCenter>.Instance.AddListener<InputAction.CallbackContext>("Ui_Click", DetailManager.Instance.ConfirmUi);
        }

        protected override void CreateActions()
        {
            move = AddAction("Move", InputActionType.Value);
            move.AddCompositeBinding("2DVector")
                .With("Up", "<Keyboard>/w")
                .With("Down", "<Keyboard>/s")
                .With("Left", "<Keyboard>/a")
                .With("Right", "<Keyboard>/d");
            move.AddBinding("<Gamepad>/leftStick");
            Listen(move, Move);

            interactive = AddAction("Interactive", InputActionType.Button);
            interactive.AddBinding("<Keyboard>/e");
            interactive.AddBinding("<Gamepad>/buttonWest");
            Listen(interactive, Interactive);

            pickUp = AddAction("PickUp", InputActionType.Button);
            pickUp.AddBinding("<Keyboard>/space");
            pickUp.AddBinding("<Gamepad>/buttonNorth");
            Listen(pickUp, PickUp);

            throwAction = AddAction("Throw", InputActionType.Button);
            throwAction.AddBinding("<Mouse>/leftButton");
            throwAction.AddBinding("<Gamepad>/rightTrigger");
            Listen(throwAction, Throw);

            dance = AddAction("Dance", InputActionType.Button);
            dance.AddBinding("<Keyboard>/x");
            Listen(dance, Dance);

            resetCamera = AddAction("ResetCamera", InputActionType.Button);
            resetCamera.AddBinding("<Mouse>/middleButton");
            resetCamera.performed += ResetCamera;

            mouseScroll = AddAction("MouseScroll", InputActionType.PassThrough);
            mouseScroll.AddBinding("<Mouse>/scroll");
            Listen(mouseScroll, MouseScroll);
        }

        protected override bool CanEnable(InputAction action)
        {
            return action != dance || !danceDisabled;
        }

        /// <summary>
        /// Keeps the dance key off (true) or lets it follow the map again (false).
        /// </summary>
        public void DisableDance(bool disable)
        {
            danceDisabled = disable;
            SetActionEnable(dance, enable && !danceDisabled);
        }

        private void Move(InputAction.CallbackContext context)
        {
            BaseEvent<EventCenter>.Instance.EventTrigger("GamePlay_Move", context);
        }

        private void Dance(InputAction.CallbackContext context)
        {
            BaseEvent<EventCenter>.Instance.EventTrigger("GamePlay_Dance", context);
        }

        /// <summary>
        /// The press goes to the nearest interactable when the player can interact and it can be
        /// interacted with; the rest of that press goes to the same one.
        /// </summary>
        private void Interactive(InputAction.CallbackContext context)
        {
            if (context.phase == InputActionPhase.Started)
            {
                interacting = null;
                if (!PlayerController.Instance.canInteractive) return;
                IInteractiveable closest = PlayerTouchedInterActive.Instance.GetClosestInteractiveable();
                if (closest == null || !closest.CanInteravtive) return;
                interacting = closest;
            }
            if (interacting == null) return;
            IInteractiveable target = interacting;
            if (context.phase == InputActionPhase.Canceled) interacting = null;
            target.PlayerInteractive(context);
        }

        private void PickUp(InputAction.CallbackContext context)
        {
            PlayerController.Instance.PressSpace(context);
        }

        private void Throw(InputAction.CallbackContext context)
        {
            PlayerController.Instance.boxController.Throw(context);
        }

        private void ResetCamera(InputAction.CallbackContext context)
        {
            CameraManager.Instance.ResetCamera(context);
        }

        private void MouseScroll(InputAction.CallbackContext context)
        {
            CameraManager.Instance.MouseScroll(context);
        }
    }
}
