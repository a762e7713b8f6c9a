/*
 * Base for clickable scene objects: each EventSystem pointer callback forwards to a protected
 * virtual hook that does nothing here, so subclasses override only the hooks they need. Enter and
 * exit also switch the shared GameCursor, after the hook runs. On enter it goes to its active
 * state, given the click clip from the AudioFxSo asset; on exit it goes to its empty state.
 */
using data;
using other;
using so;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace game.Detail
{
    /// <summary>
    /// 注册基本的ITEM事件
    /// </summary>
    public class ClickableItem : MonoBehaviour,
        IPointerDownHandler,IPointerUpHandler,
        IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
    {
        public void OnPointerDown(PointerEventData eventData)
        {
            this.OnCursorDown();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            this.OnCursorUp();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            this.OnCursorClick();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            this.OnCursorEnter();
            
            // Runs after the subclass hook, so the cursor still changes even when an override
            // returns early.
            GameCursor.Instance.ChangeCurrentClickActive(SingletonSo<AudioFxSo>.Instance.clickObjectAudioSourceClip);
        }
        public void OnPointerExit(PointerEventData eventData)
        {
            this.OnCursorExit();
            
            GameCursor.Instance.ChangeCurrentClickEmpty();
        }

        protected virtual void OnCursorClick()
        {
            
        }

        protected virtual void OnCursorEnter()
        {
            
        }

        protected virtual void OnCursorExit()
        {
            
        }
        protected virtual void OnCursorDown()
        {
            
        }
        protected virtual void OnCursorUp()
        {
            
        }
    }
    
    
}
