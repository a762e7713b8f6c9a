/*
 * Toggles the talent panel singleton with ShowOrHide each time the player interacts with this
 * clickable area.
 */
using DG.Tweening;
using ui;
using UnityEngine;
using game.manager;
using UnityEngine.InputSystem;

namespace other
{
    public class OpenTalentUiArea : InteractiveClickable
    {
        protected override void OnPlayerInteractive(InputAction.CallbackContext context)
        {
            SingletonPanel<HomeUi_TalentPanel>.Instance.ShowOrHide();
        }
    }
}
