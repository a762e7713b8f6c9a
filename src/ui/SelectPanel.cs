/*
 * Passes gamepad direction presses to its SelectPanel_UI; other devices are ignored.
 */
using data;
using other;
using so;
using UnityEngine;
using UnityEngine.InputSystem;

namespace ui
{
    public class SelectPanel : FontPanel
    {
        SelectPanel_UI ui;

        public SelectPanel(Transform trans, SelectPanel_UI ui) : base(trans)
        {
            this.ui = ui;
        }

        public override void MouseMove(InputAction.CallbackContext context)
        {
            // Only the Started phase counts, so holding a direction moves the selection once.
            if (context.phase == InputActionPhase.Started)
            {
                if (context.control.device is Gamepad)
                {
                    ui.ReadValue(context.ReadValue<Vector2>());
                }
            }
        }
    }
}
