using System;
using System.Collections.Generic;
using UnityEngine.InputSystem;

namespace data
{
    /// <summary>
    /// One input action of a skill. Listeners hear it start, perform and cancel, and tell the
    /// phases apart by the context.
    /// </summary>
    public class ActionThing
    {
        private readonly InputAction action;
        private readonly List<Action<InputAction.CallbackContext>> listeners = new List<Action<InputAction.CallbackContext>>();

        public ActionThing(InputAction action)
        {
            this.action = action;
        }

        public void AddListener(Action<InputAction.CallbackContext> listener)
        {
            listeners.Add(listener);
            action.started += listener;
            action.performed += listener;
            action.canceled += listener;
        }

        public void RemoveAllListeners()
        {
            foreach (var listener in listeners)
            {
                action.started -= listener;
                action.performed -= listener;
                action.canceled -= listener;
            }
            listeners.Clear();
        }

        public void Enable(bool enable)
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
        /// The key of the first binding of the scheme, shown as its control name: "&lt;Keyboard&gt;/q"
        /// gives "Q" for "Keyboard", keyboard and mouse bindings counting as Keyboard and the rest
        /// as Gamepad. Empty when the scheme has no binding.
        /// </summary>
        public string GetBind(string controlScheme)
        {
            bool keyboard = controlScheme == nameof(so.ControlSchemeType.Keyboard);
            foreach (InputBinding binding in action.bindings)
            {
                if (binding.isComposite)
                {
                    continue;
                }
                string path = binding.effectivePath;
                bool keyboardPath = path.StartsWith("<Keyboard>") || path.StartsWith("<Mouse>");
                if (keyboardPath != keyboard)
                {
                    continue;
                }
                string control = path.Substring(path.LastIndexOf('/') + 1);
                return control.Length == 0 ? control : char.ToUpper(control[0]) + control.Substring(1);
            }
            return "";
        }
    }
}
