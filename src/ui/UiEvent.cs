using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace ui
{
    /// <summary>
    /// Turns the event system's pointer events on a UI object into the OnCursor hooks; by
    /// default entering, leaving and clicking run enterAction, exitAction and clickAction, which
    /// the owning panel sets. Subclasses override the hooks, not the pointer events.
    /// </summary>
    public class UiEvent : MonoBehaviour,
        IPointerDownHandler, IPointerUpHandler,
        IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        public UnityAction clickAction;
        public UnityAction enterAction;
        public UnityAction exitAction;

        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>
        /// Drops all three actions, so the next owner starts from none.
        /// </summary>
        public void Clear()
        {
            clickAction = null;
            enterAction = null;
            exitAction = null;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            OnCursorDown();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            OnCursorUp();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            OnCursorEnter();
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            OnCursorExit();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnCursorClick();
        }

        protected virtual void OnCursorDown()
        {
        }

        protected virtual void OnCursorUp()
        {
        }

        protected virtual void OnCursorEnter()
        {
            enterAction?.Invoke();
        }

        protected virtual void OnCursorExit()
        {
            exitAction?.Invoke();
        }

        protected virtual void OnCursorClick()
        {
            clickAction?.Invoke();
        }
    }
}
