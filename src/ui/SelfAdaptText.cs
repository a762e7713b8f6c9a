/*
 * Sizes a legacy UI Text box to fit its text. UpdateSize writes the text and sums glyph advances
 * to get its pixel width. GetAdaptSize then lets the ContentSizeFitter use the preferred width
 * only for short text and, after a short await, copies the text rect's size to the root. Init must
 * run first to find the Text child, which OnValidate does in the editor.
 */
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class SelfAdaptText : MonoBehaviour
    {
        ContentSizeFitter sizeFitter;
        Text contentText;
        RectTransform textRect;
        protected RectTransform rectTransform;
        protected Vector2 offet;

        [SerializeField]
        Vector2 minSize = new Vector2(100, 50);

        int minFontHeight => fontSize + 5;
        public int fontSize = 20;

        public string text
        {
            get => contentText.text;
            set => contentText.text = value;
        }

        protected void Init()
        {
            rectTransform = GetComponent<RectTransform>();
            contentText = transform.Find("Text").GetComponent<Text>();
            sizeFitter = contentText.GetComponent<ContentSizeFitter>();
            textRect = contentText.GetComponent<RectTransform>();
            contentText.fontSize = fontSize;
            // Anchored to the parent's top center with a bottom-center pivot, so the box grows
            // upward from its anchored point.
            rectTransform.anchorMin = new Vector2(0.5f, 1);
            rectTransform.anchorMax = new Vector2(0.5f, 1);
            rectTransform.pivot = new Vector2(0.5f, 0);
        }

        int CalculateLengthOfText(string message, Text tex)
        {
            int totalLength = 0;
            Font myFont = tex.font;
            // Glyphs are requested first so GetCharacterInfo finds them at this size and style;
            // advances of 10, 11 and 9 sum to 30.
            myFont.RequestCharactersInTexture(message, tex.fontSize, tex.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();
            foreach (char c in arr)
            {
                myFont.GetCharacterInfo(c, out characterInfo, tex.fontSize, tex.fontStyle);
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }

        async void GetAdaptSize(float length)
        {
            // Text no wider than minSize.x (100 by default) takes its preferred width; wider text
            // keeps the current width, and height is always fitted.
            sizeFitter.horizontalFit = length <= minSize.x ? ContentSizeFitter.FitMode.PreferredSize : ContentSizeFitter.FitMode.Unconstrained;
            sizeFitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            sizeFitter.SetLayoutHorizontal();
            sizeFitter.SetLayoutVertical();
            // Being async void, this cannot be awaited, so the root size changes after UpdateSize
            // has returned.
            await Task.Delay(1);
            contentText.CalculateLayoutInputVertical();
            // offet is minus half the text width plus 60; a 300-wide text gives (-90, 0).
            offet = new Vector2((-textRect.sizeDelta.x / 2) + 60, 0);
            rectTransform.sizeDelta = textRect.sizeDelta;
        }

        SelfAdaptText UpdateContentSize()
        {
            var message = contentText.text;
            var tex = contentText;
            int length = CalculateLengthOfText(message, tex);
            GetAdaptSize(length);
            return this;
        }

        protected SelfAdaptText UpdateSize(string content)
        {
            text = content;
            return UpdateContentSize();
        }

        void OnValidate()
        {
            Init();
            UpdateContentSize();
        }
    }
}
