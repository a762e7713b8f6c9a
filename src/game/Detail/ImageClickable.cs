/*
 * A UI Image that reacts to hover and click. Entering swaps its material to the Selected one from
 * MaterialManager and sets DetailManager.CursorHoverClick, so ConfirmUi leaves the detail view
 * alone. Exiting or clicking clears that flag. Awake falls back to the Image on the same object
 * when none is assigned, and OnEnable resets the material to Default.
 */
using ui;
using other;
using plug;
using UnityEngine;
using UnityEngine.UI;

namespace game.Detail
{
    /// <summary>
    /// 基于iamge实现的点击窗口
    /// </summary>
    public class ImageClickable : UiEvent
    {
        [SerializeField]
        protected Image image;
        [HideInInspector]public RectTransform rectTransform;
        

        protected virtual void Awake()
        {
            this.rectTransform =this.transform as RectTransform;
            
            if (this.image == null)
            {    
                this.image = this.GetComponent<Image>();
            }
        }
        private void OnEnable()
        {
            this.image.material = Class_Singleton<MaterialManager>.Instance[plug.VisualState.Default];
        }
        
        /// <summary>
        /// The new image gets the Default material before it is stored; the previous image keeps
        /// whatever material it had.
        /// </summary>
        public void SetImage(Image image)
        {
            image.material = Class_Singleton<MaterialManager>.Instance[plug.VisualState.Default];
            this.image = image;
        }

        protected override void OnCursorEnter()
        {
            base.OnCursorEnter();
            DetailManager.CursorHoverClick = true;
            image.material = Class_Singleton<MaterialManager>.Instance[plug.VisualState.Selected];
        }

        protected override void OnCursorClick()
        {
            this.clickAction?.Invoke();
            DetailManager.CursorHoverClick = false;
        }

        protected override void OnCursorExit()
        {
            base.OnCursorExit();
            DetailManager.CursorHoverClick = false;
            image.material = Class_Singleton<MaterialManager>.Instance[plug.VisualState.Default];
        }
    }
}
