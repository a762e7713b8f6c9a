// Stand-in for TextMeshPro (com.unity.textmeshpro, namespace TMPro): the text components keep their
// font, size and wrapping; nothing is drawn, and the preferred size is an estimate from the text.
using System;

namespace TMPro
{
    /// <summary>A TextMeshPro font: a blank placeholder asset (missing art).</summary>
    public class TMP_FontAsset : UnityEngine.Object
    {
    }

    public partial class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        [UnityEngine.SerializeField] TMP_FontAsset m_fontAsset;
        [UnityEngine.SerializeField] float m_fontSize = 36f;
        [UnityEngine.SerializeField] bool m_enableWordWrapping = true;

        public TMP_FontAsset font
        {
            get => m_fontAsset;
            set => m_fontAsset = value;
        }

        public float fontSize
        {
            get => m_fontSize;
            set => m_fontSize = value;
        }

        public bool enableWordWrapping
        {
            get => m_enableWordWrapping;
            set => m_enableWordWrapping = value;
        }

        /// <summary>The widest line: half the font size a narrow character, the full size a wide (CJK) one.</summary>
        public float preferredWidth
        {
            get
            {
                float widest = 0f;
                foreach (string line in Lines())
                {
                    float w = 0f;
                    foreach (char c in line) w += c > 0x2E7F ? m_fontSize : m_fontSize * 0.5f;
                    widest = Math.Max(widest, w);
                }
                return widest;
            }
        }

        /// <summary>1.2 times the font size a line.</summary>
        public float preferredHeight => string.IsNullOrEmpty(text) ? 0f : Lines().Length * m_fontSize * 1.2f;

        string[] Lines() => (text ?? "").Replace("<br>", "\n").Split('\n');
    }
}
