/*
 * Turns pointer enter, exit and click into PointEvents that other code subscribes to.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ui
{
    public class PointHandle : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler,IPointerClickHandler
    {
        public PointEvent PointEnter;
        public PointEvent PointExit;
        public PointEvent PointClick;
        public PointEvent PointMove;

        private void Awake()
        {
            // Awake replaces all four events, so listeners have to be added after Awake.
            PointEnter = new PointEvent();
            PointExit = new PointEvent();
            PointClick = new PointEvent();
            PointMove = new PointEvent();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            PointEnter?.Invoke();
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            PointExit?.Invoke();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            PointClick?.Invoke();
        }
        /// <summary>
        /// IPointerMoveHandler is not among the implemented interfaces, so the event system does
        /// not call this; PointMove fires only on a direct call.
        /// </summary>
        public void OnPointerMove(PointerEventData eventData)
        {
            PointMove?.Invoke();
        }
    }
}
