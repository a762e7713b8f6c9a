using System.Collections.Generic;
using game.manager;
using other;
using UnityEngine.InputSystem;

namespace so
{
    /// <summary>
    /// One input map as a plain singleton: its actions, built with their key and mouse bindings in
    /// Init, and switched on and off together with Enable. A binding the player rebound
    /// (BindingKey) is loaded from PlayerPrefs when the map is built. The first map built also
    /// starts InputManager, which follows the control scheme in use.
    /// </summary>
    public abstract class BaseInputAction<T> : Class_Singleton<T> where T : BaseInputAction<T>, new()
    {
        private readonly List<InputAction> actions = new List<InputAction>();

        /// <summary>
        /// The state the last Enable call set; off until the map is first enabled.
        /// </summary>
        public bool enable { get; private set; }

        /// <summary>
        /// The map's name, which starts its actions' names ("UI_Click"), as InputMapType names it.
        /// </summary>
        protected abstract string MapName { get; }

        internal IReadOnlyList<InputAction> Actions => actions;

        protected override void Init()
        {
            base.Init();
            _ = InputManager.Instance;
            CreateActions();
            foreach (InputAction action in actions)
            {
                for (int i = 0; i < action.bindings.Count; i++)
                {
                    if (!action.bindings[i].isComposite)
                    {
                        new BindingKey(action, i).LoadBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the map's actions with AddAction and their bindings.
        /// </summary>
        protected abstract void CreateActions();

        protected InputAction AddAction(string name, InputActionType type)
        {
            var action = new InputAction($"{MapName}_{name}", type);
            actions.Add(action);
            return action;
        }

        /// <summary>
        /// Turns every action of the map on or off; an action the map keeps off (CanEnable) stays
        /// off. Switching off cancels what is held, so its handlers hear the release.
        /// </summary>
        public void Enable(bool enable = true)
        {
            this.enable = enable;
            foreach (InputAction action in actions)
            {
                SetActionEnable(action, enable && CanEnable(action));
            }
        }

        protected virtual bool CanEnable(InputAction action)
        {
            return true;
        }

        protected static void SetActionEnable(InputAction action, bool enable)
        {
            if (enable)
            {
                action.Enable();
            }
            else
            {
                action.Disable();
            }
        }

        /// <summary>
        /// Sends the action's started, performed and canceled to handler, which tells the phases
        /// apart by the context.
        /// </summary>
        protected static void Listen(InputAction action, System.Action<InputAction.CallbackContext> handler)
        {
            action.started += handler;
            action.performed += handler;
            action.canceled += handler;
        }
    }
}
