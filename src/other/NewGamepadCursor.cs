/*
 * Exposes the Mouse device of a VirtualMouseInput component, letting other code read gamepad
 * cursor input as a mouse.
 */
using UnityEngine;
using UnityEngine.InputSystem.UI;
using UnityEngine.InputSystem;

namespace other
{
    public class NewGamepadCursor : Mono_Singleton<NewGamepadCursor>
    {
        VirtualMouseInput virtualMouse;
        
        public Mouse Mouse => virtualMouse.virtualMouse;
    }

}
