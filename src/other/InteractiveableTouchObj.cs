using game.Detail;
using plug;
using UnityEngine;
using UnityEngine.InputSystem;

namespace other
{
    /// <summary>
    /// A scene prop the player walks up to and uses with the interact key (E): while the player
    /// touches it PlayerTouchedInterActive lists it and shows its prompt, and a press reaches
    /// OnPlayerInteractive when CanInteravtive allows it. It also hears the player coming and
    /// going (ITouchPlayer).
    /// </summary>
    public abstract class InteractiveableTouchObj : MonoBehaviour, IInteractiveable, ITouchPlayer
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
        /// One use per key press: only the Started phase counts, and only while the prop can be
        /// used.
        /// </summary>
        public void PlayerInteractive(InputAction.CallbackContext context)
        {
            if (context.phase != InputActionPhase.Started) return;
            if (!CanInteravtive) return;
            KeyPress.Instance.PressE();
            OnPlayerInteractive(context);
        }

        /// <summary>
        /// What the prop does when the player uses it.
        /// </summary>
        protected abstract void OnPlayerInteractive(InputAction.CallbackContext context);

        public virtual void ShowPrompt()
        {
            KeyPress.Instance.ShowEIdle();
        }

        public virtual void OnPlayerEnter()
        {
        }

        public virtual void OnPlayerExit()
        {
        }
    }
}
