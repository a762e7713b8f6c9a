// Stand-in for Unity's rendering, audio and UI component types (UnityEngine.CoreModule, AudioModule,
// UIModule, UnityEngine.UI, TextMeshPro): the part that several stand-in folders share, such as the
// colour that DOTween fades. Each class is partial; the folder of its package adds the rest.
using System;

namespace UnityEngine
{
    public partial class Renderer : Component
    {
        [SerializeField] bool m_RendererEnabled = true;

        /// <summary>A renderer's own enabled flag (Renderer is no Behaviour in Unity).</summary>
        public bool enabled
        {
            get => m_RendererEnabled;
            set => m_RendererEnabled = value;
        }
    }

    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        internal override string Describe() => sprite != null ? "sprite " + sprite.name : null;
    }

    public partial class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public partial class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
    }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public partial class Graphic : UnityEngine.EventSystems.UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public partial class MaskableGraphic : Graphic
    {
    }

    public partial class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        internal override string Describe() => sprite != null ? "sprite " + sprite.name : null;
    }

    public partial class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";

        internal override string Describe() => string.IsNullOrEmpty(text) ? null : "text \"" + text + "\"";
    }
}

namespace TMPro
{
    public partial class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        public virtual string text { get; set; } = "";

        internal override string Describe() => string.IsNullOrEmpty(text) ? null : "text \"" + text + "\"";
    }

    public partial class TextMeshProUGUI : TMP_Text
    {
    }
}
