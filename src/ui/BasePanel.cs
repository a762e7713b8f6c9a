using UnityEngine;

namespace ui
{
    /// <summary>
    /// A piece of UI worked through its Transform rather than a component: the base of the
    /// layered panels (StaticPanel) and of the parts a panel is built from (the detail views, the
    /// tower choice cells).
    /// </summary>
    public class BasePanel
    {
        public readonly Transform transform;
        public readonly GameObject obj;

        public RectTransform rectTransform => transform as RectTransform;

        protected BasePanel(Transform trans)
        {
            transform = trans;
            obj = trans.gameObject;
        }

        /// <summary>
        /// Takes back the listeners the panel added. Its owner calls it when the panel goes away;
        /// StaticPanel.DestroyPanel calls it for a layered panel.
        /// </summary>
        public virtual void RemoveListener()
        {
        }
    }
}
