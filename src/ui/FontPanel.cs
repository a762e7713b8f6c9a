using UnityEngine;

namespace ui
{
    /// <summary>
    /// A panel of the front (Font) layer, the one above every other layer.
    /// </summary>
    public class FontPanel : StaticPanel
    {
        public override LayerType TargetLayerType => LayerType.Font;

        protected FontPanel(Transform trans) : base(trans)
        {
        }
    }
}
