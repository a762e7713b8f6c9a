/*
 * Moves a singleton cursor object each frame to the world point under the mouse, or under the
 * gamepad's virtual mouse when the active scheme isn't Keyboard. It exposes that spot as the
 * static point and position.
 */
using other;
using tool;
using game.manager;
using UnityEngine;
using UnityEngine.InputSystem;

namespace game
{
    public class CursorPoint : Mono_Singleton<CursorPoint>
    {
        public GamepadCursor gamepadCursor;
        bool isInit = false;

        public static Point point
        {
            get
            {
                return Instance.transform.Point();
            }
        }

        public static Vector3 position
        {
            get
            {
                return Instance.transform.position;
            }
        }

        protected override void Init()
        {
            base.Init();

            gamepadCursor = gameObject.GetComponent<GamepadCursor>();
            // Update does nothing until this is set, so gamepadCursor is cached before Update
            // reads it.
            isInit = true;
        }

        private void Update()
        {
            if (!isInit)
                return;

            transform.position = UnityEngine.Camera.main.ScreenToWorldPoint(Mouse.current.position.ReadValue());

            // The scheme name must match Keyboard exactly. Any other value reads
            // gamepadCursor.virtualMouse instead.
            if (InputManager.Instance.currentControlScheme == "Keyboard")
            {
                transform.position = UnityEngine.Camera.main.ScreenToWorldPoint(Mouse.current.position.ReadValue());
            }
            else
            {
                transform.position = UnityEngine.Camera.main.ScreenToWorldPoint(gamepadCursor.virtualMouse.position.ReadValue());
            }
        }
    }
}
