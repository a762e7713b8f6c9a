using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

namespace so
{
    /// <summary>
    /// One binding of an input action that the player can rebind. The new path is kept in
    /// PlayerPrefs under the action's name and the binding's index, and LoadBinding puts it back
    /// on the action.
    /// </summary>
    public class BindingKey
    {
        public readonly InputAction action;
        private readonly int bindingIndex;

        /// <summary>
        /// The bound control as the player reads it ("&lt;Keyboard&gt;/space" shows "Space"), set
        /// by LoadBinding.
        /// </summary>
        public string showPath { get; private set; }

        /// <summary>
        /// What the binding does: the action's name, with the composite part ("GamePlay_Move/up").
        /// </summary>
        public string keyType
        {
            get
            {
                InputBinding binding = action.bindings[bindingIndex];
                return binding.isPartOfComposite ? $"{action.name}/{binding.name}" : action.name;
            }
        }

        private string PrefsKey => $"Binding_{action.name}_{bindingIndex}";

        public BindingKey(InputAction action, int bindingIndex)
        {
            this.action = action;
            this.bindingIndex = bindingIndex;
            showPath = ShowPath(action.bindings[bindingIndex].effectivePath);
        }

        /// <summary>
        /// Applies the saved path, when there is one, and refreshes showPath.
        /// </summary>
        public void LoadBinding()
        {
            if (PlayerPrefs.HasKey(PrefsKey))
            {
                action.ApplyBindingOverride(bindingIndex, PlayerPrefs.GetString(PrefsKey));
            }
            showPath = ShowPath(action.bindings[bindingIndex].effectivePath);
        }

        /// <summary>
        /// Takes the next button pressed as the binding's new path and saves it (Escape cancels);
        /// either way the action is enabled again and complete is called.
        /// </summary>
        public void RebindingOperation(UnityAction complete)
        {
            action.PerformInteractiveRebinding(bindingIndex)
                .WithCancelingThrough("<Keyboard>/escape")
                .OnComplete(operation =>
                {
                    operation.Dispose();
                    PlayerPrefs.SetString(PrefsKey, action.bindings[bindingIndex].effectivePath);
                    PlayerPrefs.Save();
                    action.Enable();
                    complete?.Invoke();
                })
                .OnCancel(operation =>
                {
                    operation.Dispose();
                    action.Enable();
                    complete?.Invoke();
                })
                .Start();
        }

        /// <summary>
        /// The control's name with a capital first letter: "&lt;Mouse&gt;/leftButton" gives "LeftButton".
        /// </summary>
        private static string ShowPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return "";
            string control = path.Substring(path.LastIndexOf('/') + 1);
            return control.Length == 0 ? control : char.ToUpper(control[0]) + control.Substring(1);
        }
    }
}
