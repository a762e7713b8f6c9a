using UnityEngine;
using UnityEngine.InputSystem;

namespace ui
{
    /// <summary>
    /// A panel that LayerPanel places: it starts under the hidden layer, Show moves it to the
    /// layer TargetLayerType names and Hide moves it back; a panel of the StaticUi layer (the
    /// level's HUD, which slides in and out rather than hiding) starts on its layer. CurLayerType
    /// is where it is now, so it is hidden exactly while CurLayerType is Hide.
    /// </summary>
    public class StaticPanel : BasePanel
    {
        /// <summary>
        /// Set by Show and Hide; LayerPanel sets it too when it puts the panel on the Font layer
        /// (ShowFontPanel).
        /// </summary>
        public LayerType CurLayerType { get; protected internal set; }

        /// <summary>
        /// The layer Show moves the panel to. Most panels are windows on the Middle layer; the HUD
        /// panels override it with StaticUi, the front-most ones with Font.
        /// </summary>
        public virtual LayerType TargetLayerType => LayerType.Middle;

        /// <summary>
        /// PauseGame stops the game while the panel is shown (LayerPanel.ShowPanel).
        /// </summary>
        public PanelType PanelType { get; protected set; }

        public bool IsHide => CurLayerType == LayerType.Hide;

        /// <summary>
        /// Only a hidden panel shows, so a second Show does nothing.
        /// </summary>
        protected bool CanShow => IsHide;

        /// <summary>
        /// Only a shown panel hides, and only when CheckCanHide allows it.
        /// </summary>
        protected bool CanHide => !IsHide && CheckCanHide();

        /// <summary>
        /// The panel is parked under the hidden layer as soon as it is made, unless it belongs on
        /// the StaticUi layer.
        /// </summary>
        protected StaticPanel(Transform trans) : base(trans)
        {
            if (TargetLayerType == LayerType.StaticUi)
            {
                CurLayerType = LayerType.StaticUi;
                LayerPanel.Instance.ShowPanel(this);
                return;
            }
            CurLayerType = LayerType.Hide;
            LayerPanel.Instance.MoveToHide(this);
        }

        protected virtual bool CheckCanHide()
        {
            return true;
        }

        public virtual void Show()
        {
            if (!CanShow) return;
            CurLayerType = TargetLayerType;
            LayerPanel.Instance.ShowPanel(this);
            OnShowAction();
        }

        public virtual void Hide()
        {
            if (!CanHide) return;
            CurLayerType = LayerType.Hide;
            LayerPanel.Instance.HidePanel(this);
            OnHideAction();
        }

        /// <summary>
        /// Shows a hidden panel and hides a shown one.
        /// </summary>
        public void ShowOrHide()
        {
            if (IsHide)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        /// <summary>
        /// Runs after the panel has been moved to its layer.
        /// </summary>
        protected virtual void OnShowAction()
        {
        }

        /// <summary>
        /// Runs after the panel has been sent to the hidden layer (or has begun to fade there).
        /// </summary>
        protected virtual void OnHideAction()
        {
        }

        /// <summary>
        /// Pointer or stick movement for a panel that takes input itself.
        /// </summary>
        public virtual void MouseMove(InputAction.CallbackContext context)
        {
        }

        /// <summary>
        /// The confirm press for a panel that takes input itself.
        /// </summary>
        public virtual void Confirm(InputAction.CallbackContext context)
        {
        }

        /// <summary>
        /// Removes the listeners, lets LayerPanel forget the panel and destroys its object.
        /// LayerPanel.RemoveAllFont calls it for every panel it holds when a scene's UI goes away.
        /// </summary>
        public virtual void DestroyPanel()
        {
            RemoveListener();
            LayerPanel.Instance.RemovePanel(this);
            Object.Destroy(transform.gameObject);
        }
    }
}
