/*
 * Adds a selection outline to a clickable sprite by adding the Selected visual on enter and
 * removing it on exit through SpriteRendererVisualRender. DisableEnterExit turns off both hover
 * hooks and the reset on disable, while DisableOutline only stops ShowSelect.
 */
using data;
using game.Other;
using other;
using plug;
using UnityEngine;
using UnityEngine.EventSystems;

namespace game.Detail
{
    /// <summary>
    /// 基于spriterender 实现的点击窗口
    /// </summary>
    public class SpriteRenderClickableItem : ClickableItem
    {
        [SerializeField]
        protected SpriteRendererVisualRender spriteRendererVisual;

        public bool DisableOutline;
        [HideInInspector]
        public bool DisableEnterExit;
        
        

        /// <summary>
        /// Skipped when DisableEnterExit is set, matching the hover hooks, which then never add a
        /// visual.
        /// </summary>
        private void OnDisable()
        {
            if (this.DisableEnterExit)
                return;
            
            this.spriteRendererVisual.ResetVisual();
        }

        protected override void OnCursorEnter()
        {
            if (this.DisableEnterExit)
                return;
            
            this.ShowSelect(true);
        }

        protected override void OnCursorExit()
        {
            if (this.DisableEnterExit)
                return;
            
            this.ShowSelect(false);
        }

        /// <summary>
        /// Public so other code can set the highlight directly. A missing visual component is
        /// logged as an error and ignored rather than throwing.
        /// </summary>
        public void ShowSelect(bool show)
        {
            if (this.DisableOutline)
            {
                return;
            }
            if (spriteRendererVisual == null)
            {
                Debug.LogError("SpriteRendererVisualRender is null");
                return;
            }
            
            if (show)
            {
                spriteRendererVisual.AddVisual(VisualState.Selected);
              
            }
            else
            {
                spriteRendererVisual.RemoveVisual(VisualState.Selected);
            }
        }
    }
}
