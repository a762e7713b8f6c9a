/*
 * Positions one shared tooltip next to a UI element or a world point. Each Normal* or LeftUp* call
 * parks the pin on the font panel and sets its text through the base class. The base class sizes
 * the pin at frame end, and only then does the completion callback place it at the target's UI
 * position plus an offset, pull it back inside a 960 by 540 half-extent area and move it clear of
 * the target vertically. Hide sends it back to the hidden panel.
 */
using data;
using so;
using TMPro;
using tool;
using Translator;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ui
{
    public class PinTextMeshPro : SelfAdaptTextMeshPro
    {
        private static PinTextMeshPro instance;
        bool isFirst = true;
        Vector2 offset = new Vector2(1080, 720);
        public static PinTextMeshPro Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created on first use from a prefab under Panel_Hide; Init must run before
                    // any text is set, since it looks up the child rects.
                    instance = GameObject.Instantiate(RefrenceSO.Instance.PopPinTextMeshProObj, LayerPanel.Panel_Hide).GetComponent<PinTextMeshPro>();
                    instance.Init();
                }
                return instance;
            }
        }

        void SetAnchorCenter()
        {
            rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        }

        void SetAnchorTop()
        {
            rectTransform.anchorMax = new Vector2(0.5f, 1);
            rectTransform.anchorMin = new Vector2(0.5f, 1);
        }

        SelfAdaptTextMeshPro PinOn(Vector3 position, Vector2 offset)
        {
            // The world-point variant calls Show itself and only clamps, with no vertical check
            // against a target.
            Show();
            Vector2 uiPosition = UiTool.WorldToUiPos(position) + offset;
            CheckOutSet(uiPosition);
            return this;
        }

        SelfAdaptTextMeshPro PinOn(RectTransform targetRect, Vector2 offset)
        {
            Vector2 uiPosition = UiTool.WorldToUiPos(targetRect.position) + offset;
            CheckOutSet(uiPosition);
            CheckUpDownInWorld(targetRect);
            return this;
        }

        SelfAdaptTextMeshPro PinOn(RectTransform targetRect)
        {
            Vector2 uiPosition = UiTool.WorldToUiPos(targetRect.position);
            CheckOutSet(uiPosition);
            CheckUpDownInWorld(targetRect);
            return this;
        }

        SelfAdaptTextMeshPro PinOnLeftUp(RectTransform targetRect, Vector2 offset)
        {
            Vector2 uiPosition = UiTool.WorldToUiPos(targetRect.position);
            CheckOutSet(uiPosition);
            CheckUpDownInWorld(targetRect);
            MoveToLeftUp(targetRect);
            rectTransform.anchoredPosition += offset;
            return this;
        }

        SelfAdaptTextMeshPro PinOnUp(RectTransform targetRect, Vector2 offset)
        {
            Vector2 uiPosition = UiTool.WorldToUiPos(targetRect.position) + offset;
            CheckOutSet(uiPosition);
            CheckUpInWorld(targetRect);
            return this;
        }

        /// <summary>
        /// The x position is treated as the pin's center and y as its bottom, and only the side and
        /// top limits are checked. Example: a 400 by 100 pin at (900, 500) gives an outer point of
        /// (1100, 600), so it moves to (760, 440); at (-900, 500) x becomes -760.
        /// </summary>
        void CheckOutSet(Vector2 uiPosition)
        {
            Vector2 pinSize = new Vector2(rectTransform.sizeDelta.x / 2, rectTransform.sizeDelta.y);
            Vector2 PositiveAndNegative_One = new Vector2(uiPosition.x > 0 ? 1 : -1, uiPosition.y > 0 ? 1 : -1);
            Vector2 uiSize = new Vector2(960, 540);
            Vector2 outPinPoint = new Vector2(Mathf.Abs(uiPosition.x) + pinSize.x, uiPosition.y + pinSize.y);
            Vector2 moveSize = new Vector2(uiSize.x - pinSize.x, uiSize.y);
            moveSize = new Vector2(moveSize.x * PositiveAndNegative_One.x, moveSize.y);
            Vector2 targetPosition = uiPosition;
            if (outPinPoint.x > uiSize.x)
            {
                targetPosition.x = moveSize.x;
            }
            if (outPinPoint.y > uiSize.y)
            {
                targetPosition.y = moveSize.y - pinSize.y;
            }
            rectTransform.anchoredPosition = targetPosition;
        }

        void CheckUpDownInWorld(RectTransform targetRect)
        {
            // Target sizes are divided by 40 unless the target is on a world-space canvas; the
            // pin's own size is always divided by 40.
            int len = CheckIsWorld(targetRect) ? 1 : 40;
            Vector2 targetSize = targetRect.sizeDelta / len;
            float up = targetRect.position.y + targetSize.y / 2;
            float down = targetRect.position.y - targetSize.y / 2;
            Vector2 pinSize = rectTransform.sizeDelta / 40;
            // A pin whose world y is below the target's top edge is dropped under the target.
            // Example: target y 10 and height 80 on a screen canvas give targetSize.y 2, up 11 and
            // down 9; a pin 120 high gives 3, so a pin at y 10 moves to 9 - 3 - 1 - 0.2 = 4.8.
            if (rectTransform.position.y < up)
            {
                rectTransform.position = new Vector3(rectTransform.position.x, down - pinSize.y - targetSize.y / 2 - 0.2f);
            }
        }

        void CheckUpInWorld(RectTransform targetRect)
        {
            int len = CheckIsWorld(targetRect) ? 1 : 40;
            Vector2 targetSize = targetRect.sizeDelta / len;
            float up = targetRect.position.y + targetSize.y / 2;
            // A pin below the target's top edge is raised to exactly that edge; a higher pin stays
            // where it is.
            if (rectTransform.position.y < up)
            {
                rectTransform.position = new Vector3(rectTransform.position.x, up);
            }
        }

        void MoveToLeftUp(RectTransform targetRect)
        {
            // Uses the inverse factor of CheckUpDownInWorld and keeps anchored-position units. The
            // pin shifts left by half its width plus half the target's, and up by both heights; a
            // 400 by 100 pin beside an 80 by 80 screen-canvas target moves by (-240, +180).
            int len = CheckIsWorld(targetRect) ? 40 : 1;
            Vector2 pinSize = rectTransform.sizeDelta;
            Vector2 targetSize = targetRect.sizeDelta * len;
            rectTransform.anchoredPosition -= new Vector2(pinSize.x / 2 + targetSize.x / 2, -pinSize.y - targetSize.y);
        }

        bool CheckIsWorld(RectTransform rectTransform)
        {
            // Takes the nearest Canvas above the given rect, so the rect must sit under one; the
            // parameter hides the field of the same name.
            return rectTransform.GetComponentInParent<Canvas>().renderMode == RenderMode.WorldSpace;
        }

        void Show()
        {
            rectTransform.SetParent(LayerPanel.Panel_Font);
            // Parked at 9999, far outside the clamp area, while the text is laid out; the
            // completion callbacks set the real position later.
            rectTransform.anchoredPosition = new Vector2(9999, 9999);
        }

        public void Hide()
        {
            // Resets both text rects to 400 by 40 so the next layout starts from the same widths.
            titleTextRect.sizeDelta = new Vector2(400, 40);
            contentTextRect.sizeDelta = new Vector2(400, 40);
            rectTransform.SetParent(LayerPanel.Panel_Hide);
        }

        public static void HidePanel()
        {
            // Does nothing if the pin was never created, so hiding never creates it.
            if (instance == null) return;
            instance.Hide();
        }

        public void EnterExitShow(GameObject obj, string contentKey, Vector2 offset)
        {
            // GetUiEvent clears the handlers already on obj, so these two become its only enter
            // and exit actions.
            UiEvent uiEvent = GetUiEvent(obj);
            uiEvent.exitAction = Hide;
            uiEvent.enterAction = () => NormalEnterByKey(contentKey, obj.transform as RectTransform, offset);
        }

        /// <summary>
        /// Unlike NormalEnter, the offset is added after clamping and the vertical check, so it can
        /// push the pin past both.
        /// </summary>
        public void NormalEnterAfterOffset(string content, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            UpdatePin(content, () =>
            {
                PinOn(targetRect);
                rectTransform.anchoredPosition += offset;
            });
        }

        public void NormalEnter(string content, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            UpdatePin(content, () =>
            {
                PinOn(targetRect, offset);
            });
        }

        public void NormalEnter(string title, string content, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            UpdatePin(title, content, () =>
            {
                PinOn(targetRect, offset);
            });
        }

        public void NormalUpdate(string title, string content, RectTransform targetRect, Vector2 offset)
        {
            // There is no Show call, so this relies on the pin already being on the font panel.
            SetAnchorCenter();
            UpdatePin(title, content, () =>
            {
                PinOn(targetRect, offset);
            });
        }

        public void NormalEnterByKey(string contentKey, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            UpdatePinByKey(contentKey, () =>
            {
                PinOn(targetRect, offset);
            });
        }

        public void NormalEnterByKey(BaseParameter parameter, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            UpdatePinByKey(parameter.NameKey, parameter.DescriptionKey, () =>
            {
                PinOn(targetRect, offset);
            });
        }

        public void NormalEnterByKey(string titleKey, string contentKey, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            UpdatePinByKey(titleKey, contentKey, () =>
            {
                PinOn(targetRect, offset);
            });
        }

        public void LeftUpByKey(BaseParameter parameter, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            UpdatePinByKey(parameter.NameKey, parameter.DescriptionKey, () =>
            {
                PinOnLeftUp(targetRect, offset);
            });
        }

        public void LeftUpByKey(string key, RectTransform targetRect, Vector2 offset)
        {
            Show();
            SetAnchorCenter();
            // Keys are built by prefix; a key of Fire reads Name_Fire and Description_Fire.
            UpdatePinByKey("Name_" + key, "Description_" + key, () =>
            {
                PinOnLeftUp(targetRect, offset);
            });
        }

        UiEvent GetUiEvent(GameObject obj)
        {
            UiEvent uiEvent = obj.GetComponent<UiEvent>();
            if (uiEvent == null)
            {
                uiEvent = obj.AddComponent<UiEvent>();
            }
            uiEvent.Clear();
            return uiEvent;
        }
    }
}
