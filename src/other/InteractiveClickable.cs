using game.Detail;
using UnityEngine;
using UnityEngine.InputSystem;

namespace other
{
    /// <summary>
    /// A scene prop used either way: clicked with the cursor, or with the interact key (E) while
    /// the player stands at it. Both reach OnPlayerInteractive when CanInteravtive allows it.
    /// </summary>
    public class InteractiveClickable : ClickableItem, IInteractiveable
    {
        /// <summary>
        /// Only an active, enabled prop can be used; subclasses add their own conditions.
        /// </summary>
        public virtual bool CanInteravtive => isActiveAndEnabled;

        public virtual Transform interActiveTransform => transform;

        protected virtual void Awake()
        {
        }

        /// <summary>
        /// A click uses the prop like the key does.
        /// </summary>
        protected override void OnCursorClick()
        {
            if (!CanInteravtive) return;
            OnPlayerInteractive(default);
        }

        /// <summary>
        /// One use per key press: only the Started phase counts, and only while the prop can be
        /// used.
        /// </summary>
        public virtual void PlayerInteractive(InputAction.CallbackContext context)
        {
            if (context.phase != InputActionPhase.Started) return;
            if (!CanInteravtive) return;
            KeyPress.Instance.PressE();
            OnPlayerInteractive(context);
        }

        /// <summary>
        /// What the prop does when it is used.
        /// </summary>
        protected virtual void OnPlayerInteractive(InputAction.CallbackContext context)
        {
        }

        public virtual void ShowPrompt()
        {
            KeyPress.Instance.ShowEIdle();
        }
    }
}
