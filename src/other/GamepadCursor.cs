using data;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;

namespace other
{
    /// <summary>
    /// A software mouse that the gamepad's right stick moves, for the cursor to follow while the
    /// player uses a gamepad (CursorPoint reads virtualMouse's position). The speed in pixels a
    /// second at full tilt and the margin kept from the screen's edges are GameSetting's
    /// gamepadCursorSpeed and gamepadCursorPadding. The device exists while the component is
    /// enabled and starts where the mouse is.
    /// </summary>
    public class GamepadCursor : MonoBehaviour
    {
        public Mouse virtualMouse { get; private set; }

        private void OnEnable()
        {
            virtualMouse = InputSystem.AddDevice<Mouse>("VirtualMouse");
            InputState.Change(virtualMouse.position, Mouse.current.position.ReadValue());
        }

        private void OnDisable()
        {
            InputSystem.RemoveDevice(virtualMouse);
            virtualMouse = null;
        }

        /// <summary>
        /// Moves on unscaled time, so the cursor still moves while the game is paused.
        /// </summary>
        private void Update()
        {
            if (Gamepad.current == null) return;

            GameSetting gameSetting = GameSetting.Instance;
            float padding = gameSetting.gamepadCursorPadding;
            Vector2 delta = Gamepad.current.rightStick.ReadValue() * (gameSetting.gamepadCursorSpeed * Time.unscaledDeltaTime);
            Vector2 position = virtualMouse.position.ReadValue() + delta;
            position.x = Mathf.Clamp(position.x, padding, UnityEngine.Screen.width - padding);
            position.y = Mathf.Clamp(position.y, padding, UnityEngine.Screen.height - padding);
            InputState.Change(virtualMouse.position, position);
        }
    }
}
