using data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// A full-screen tint over the level, below the HUD: an Image on the panel's root that fades to
    /// the colour ShowMask gives and away again.
    /// </summary>
    public class ColorFilter_Panel : SingletonPanel<ColorFilter_Panel>
    {
        public override LayerType TargetLayerType => LayerType.Buttom;

        private readonly Image filterImage;

        public static ColorFilter_Panel Load()
        {
            return Create(RefrenceSO.Instance.CommonUi_ColorFilter_PanelObj);
        }

        public ColorFilter_Panel(Transform trans) : base(trans)
        {
            filterImage = trans.GetComponent<Image>();
        }

        /// <summary>
        /// The tint starts clear and reaches color (its alpha included) after time seconds.
        /// </summary>
        public static void ShowMask(Color color, float time)
        {
            Instance.Show();
            Instance.filterImage.DOKill();
            Instance.filterImage.color = new Color(color.r, color.g, color.b, 0);
            Instance.filterImage.DOFade(color.a, time);
        }

        /// <summary>
        /// The tint fades away over time seconds, then the panel hides.
        /// </summary>
        public static void HideMask(float time)
        {
            Instance.filterImage.DOFade(0, time).onComplete = Instance.Hide;
        }
    }
}
