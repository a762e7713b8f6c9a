/*
 * Lays out a tooltip box with an optional title and a description in TextMeshPro over a
 * background. Each Update* call sets the texts and onlyContent, then at frame end runs
 * UpdateTitleSize and then UpdateContentSize, and finally calls Complete so the caller can
 * position the sized box. UpdateContentSize builds on the width and height the title pass leaves
 * in shared fields, so this order matters. Init must run first to find the Content, Bg, TitleText
 * and DescriptionText children.
 */
using Translator;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ui
{
    public class SelfAdaptTextMeshPro : MonoBehaviour
    {
        /// <summary>
        /// Content text is capped at 400 wide, and a shown title makes the box at least 400 wide.
        /// </summary>
        static float maxContentWidth = 400;
        static float minTitleWidth = 400;

        [SerializeField]
        bool onlyContent;

        [SerializeField]
        float titleContentSpace = 3;

        /// <summary>
        /// x is the padding above the title, y the padding below the content.
        /// </summary>
        [SerializeField]
        Vector2 topBottom = new Vector2(20, 30);

        [SerializeField]
        private string content = "test";
        float width;

        /// <summary>
        /// The background and root are 100 wider than the text width.
        /// </summary>
        float bgWidth => width + 100;
        public int fontSize = 20;
        protected RectTransform rectTransform;
        protected RectTransform contentRectTransform;
        protected RectTransform bgRectTransform;
        protected TMPro.TextMeshProUGUI titleText;
        protected TMPro.TextMeshProUGUI contentText;
        protected RectTransform titleTextRect;
        protected RectTransform contentTextRect;
        float height;

        protected void Init()
        {
            rectTransform = GetComponent<RectTransform>();
            contentRectTransform = transform.Find("Content").GetComponent<RectTransform>();
            bgRectTransform = contentRectTransform.Find("Bg").GetComponent<RectTransform>();
            titleText = contentRectTransform.Find("TitleText").GetComponent<TMPro.TextMeshProUGUI>();
            contentText = contentRectTransform.Find("DescriptionText").GetComponent<TMPro.TextMeshProUGUI>();
            titleTextRect = titleText.GetComponent<RectTransform>();
            contentTextRect = contentText.GetComponent<RectTransform>();
            titleText.fontSize = fontSize;
            contentText.fontSize = fontSize;
        }

        void UpdateTitleSize()
        {
            if (onlyContent)
            {
                // With no title, height starts at 20 as the top margin above the content.
                height = 20;
                titleTextRect.gameObject.SetActive(false);
                return;
            }
            else
            {
                titleTextRect.gameObject.SetActive(true);
            }
            if (titleText.preferredWidth > minTitleWidth)
            {
                width = titleText.preferredWidth;
            }
            else
            {
                width = minTitleWidth;
            }
            titleTextRect.sizeDelta = new Vector2(titleText.preferredWidth, 40);
            titleTextRect.anchoredPosition = new Vector2(0, -topBottom.x - 20);
            // With the defaults the running height after the title is 40 + 20 + 3 = 63; the
            // content rect gets the same width before its size is read.
            height = titleTextRect.sizeDelta.y + topBottom.x + titleContentSpace;
            contentTextRect.sizeDelta = new Vector2(width, contentTextRect.sizeDelta.y);
        }

        void UpdateContentSize()
        {
            if (onlyContent)
            {
                // Content-only uses the content's preferred width capped at 400, so 520 gives 400.
                // With a title, the width never drops below the title pass, so a 300-wide title
                // with 650-wide content still gives 400.
                width = contentText.preferredWidth > maxContentWidth ? maxContentWidth : contentText.preferredWidth;
            }
            else if (titleText.preferredWidth >= contentText.preferredWidth)
            {
                width = Mathf.Max(width, titleText.preferredWidth);
            }
            else
            {
                width = Mathf.Max(width, contentText.preferredWidth > maxContentWidth ? maxContentWidth : contentText.preferredWidth);
            }
            contentTextRect.sizeDelta = new Vector2(width, contentText.preferredHeight);
            // The content goes just under the running height, then height adds the content and
            // bottom padding; 63 + 60 + 30 = 153, so Content, Bg and root become 500 by 153.
            contentTextRect.anchoredPosition = new Vector2(0, -contentText.preferredHeight / 2 - height);
            height += contentTextRect.sizeDelta.y + topBottom.y;
            contentRectTransform.sizeDelta = new Vector2(bgWidth, height);
            bgRectTransform.sizeDelta = contentRectTransform.sizeDelta;
            rectTransform.sizeDelta = bgRectTransform.sizeDelta;
            if (onlyContent)
            {
                // Content-only boxes center the text vertically instead, at -55 for a 110-high box
                // (20 + 60 + 30).
                contentTextRect.anchoredPosition = new Vector2(0, -contentRectTransform.sizeDelta.y / 2);
            }
        }

        void OnValidate()
        {
            Init();
            UpdateTitleSize();
            titleText.text = content;
            UpdateContentSize();
        }

        public void UpdatePinByKey(string titleKey, string contentKey, UnityAction Complete)
        {
            onlyContent = false;
            titleText.text = TranslateTerm_So.GetTermTrans(titleKey);
            contentText.text = TranslateTerm_So.GetTermTrans(contentKey);
            // Sizing and Complete run together at frame end, after both texts are set.
            this.FrameEndExecute(() =>
            {
                UpdateTitleSize();
                UpdateContentSize();
                Complete?.Invoke();
            });
        }

        public void UpdatePinByKey(string contentKey, UnityAction Complete)
        {
            onlyContent = true;
            // The title text keeps its old value but is hidden, since onlyContent turns it off.
            contentText.text = TranslateTerm_So.GetTermTrans(contentKey);
            this.FrameEndExecute(() =>
            {
                UpdateTitleSize();
                UpdateContentSize();
                Complete?.Invoke();
            });
        }

        public void UpdatePin(string titleStr, string contentStr, UnityAction Complete)
        {
            onlyContent = false;
            titleText.text = titleStr;
            contentText.text = contentStr;
            this.FrameEndExecute(() =>
            {
                UpdateTitleSize();
                UpdateContentSize();
                Complete?.Invoke();
            });
        }

        public void UpdatePin(string contentStr, UnityAction Complete)
        {
            onlyContent = true;
            contentText.text = contentStr;
            this.FrameEndExecute(() =>
            {
                UpdateTitleSize();
                UpdateContentSize();
                Complete?.Invoke();
            });
        }
    }
}
