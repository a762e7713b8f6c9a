// Stand-in for Unity UI (com.unity.ugui, UnityEngine.UI): the graphic components keep what the
// game sets on them (material, raycast target, fill amount, font); nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public partial class Graphic : UIBehaviour
    {
        static Material s_DefaultMaterial;

        [SerializeField] Material m_Material;
        [SerializeField] bool m_RaycastTarget = true;

        /// <summary>The shared material a graphic draws with when none is set.</summary>
        static Material defaultGraphicMaterial => s_DefaultMaterial ??= new Material { name = "Default UI Material" };

        public RectTransform rectTransform => transform as RectTransform ?? Engine.MakeRectTransform(gameObject);

        public virtual Material material
        {
            get => m_Material != null ? m_Material : defaultGraphicMaterial;
            set => m_Material = value;
        }

        public virtual Material materialForRendering => material;

        public virtual bool raycastTarget
        {
            get => m_RaycastTarget;
            set => m_RaycastTarget = value;
        }
    }

    public partial class Image : MaskableGraphic
    {
        [SerializeField] float m_FillAmount = 1f;

        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
    }

    public partial class Text : MaskableGraphic
    {
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] FontStyle m_FontStyle = FontStyle.Normal;

        public Font font
        {
            get => m_Font;
            set => m_Font = value;
        }

        public int fontSize
        {
            get => m_FontSize;
            set => m_FontSize = value;
        }

        public FontStyle fontStyle
        {
            get => m_FontStyle;
            set => m_FontStyle = value;
        }

        /// <summary>No layout runs here.</summary>
        public virtual void CalculateLayoutInputVertical()
        {
        }
    }
}
