using System.Collections.Generic;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.Utilities;

namespace so
{
    /// <summary>
    /// The rebindable keys of the input maps.
    /// </summary>
    public static class MyInputSetting
    {
        /// <summary>
        /// Every plain binding (composite parts included) of the map's actions that belongs to the
        /// scheme: keyboard and mouse paths to Keyboard, gamepad paths to Gamepad. The Develop and
        /// DanceMachine maps have no actions here and give none.
        /// </summary>
        public static ReadOnlyArray<BindingKey> GetBindings(InputMapType mapType, ControlSchemeType controlSchemeType)
        {
            var keys = new List<BindingKey>();
            foreach (InputAction action in GetActions(mapType))
            {
                for (int i = 0; i < action.bindings.Count; i++)
                {
                    InputBinding binding = action.bindings[i];
                    if (binding.isComposite || GetScheme(binding.path) != controlSchemeType) continue;
                    keys.Add(new BindingKey(action, i));
                }
            }
            return keys.ToArray();
        }

        private static IReadOnlyList<InputAction> GetActions(InputMapType mapType)
        {
            switch (mapType)
            {
                case InputMapType.GamePlay:
                    return GamePlay_InputAction.Instance.Actions;
                case InputMapType.UI:
                    return Ui_InputAction.Instance.Actions;
                case InputMapType.Hero:
                    return HeroSkill_InputAction.Instance.Actions;
                case InputMapType.Map3_Skill:
                    return Map3_Skill_InputAction.Instance.Actions;
                case InputMapType.Map4_Skill:
                    return Map4_Skill_InputAction.Instance.Actions;
                default:
                    return new List<InputAction>();
            }
        }

        private static ControlSchemeType GetScheme(string path)
        {
            return path != null && path.StartsWith("<Gamepad>") ? ControlSchemeType.Gamepad : ControlSchemeType.Keyboard;
        }
    }
}
