// Stand-in for Unity UI (com.unity.ugui, UnityEngine.UI) layout components and UnityEngine.RectOffset:
// the groups and the size fitter keep their settings; no layout is computed.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        [SerializeField] int m_Left;
        [SerializeField] int m_Right;
        [SerializeField] int m_Top;
        [SerializeField] int m_Bottom;

        public RectOffset()
        {
        }

        public int top { get => m_Top; set => m_Top = value; }

        public override string ToString() => $"RectOffset (l:{m_Left} r:{m_Right} t:{m_Top} b:{m_Bottom})";
    }
}

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] RectOffset m_Padding = new RectOffset();
        [SerializeField] TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        public RectOffset padding
        {
            get => m_Padding;
            // Unity's setter does nothing when the new value equals the old one, and otherwise
            // marks the layout for a rebuild. This setter, like the other layout setters in this
            // file, only stores the value.
            set => m_Padding = value;
        }

        public TextAnchor childAlignment
        {
            get => m_ChildAlignment;
            set => m_ChildAlignment = value;
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] float m_Spacing;
        [SerializeField] bool m_ChildControlWidth = true;
        [SerializeField] bool m_ChildControlHeight = true;

        public float spacing
        {
            get => m_Spacing;
            set => m_Spacing = value;
        }

        public bool childControlWidth
        {
            get => m_ChildControlWidth;
            set => m_ChildControlWidth = value;
        }

        public bool childControlHeight
        {
            get => m_ChildControlHeight;
            set => m_ChildControlHeight = value;
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        [SerializeField] FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit
        {
            get => m_HorizontalFit;
            set => m_HorizontalFit = value;
        }

        public FitMode verticalFit
        {
            get => m_VerticalFit;
            set => m_VerticalFit = value;
        }

        /// <summary>No layout runs here.</summary>
        public virtual void SetLayoutHorizontal()
        {
        }

        /// <summary>No layout runs here.</summary>
        public virtual void SetLayoutVertical()
        {
        }
    }
}
