/*
 * Adds a glow outline to a UI image. Awake builds a hidden child image with the same sprite and
 * size and the glow material. The outline is shown on cursor enter and hidden on exit or click,
 * each time after the base handler runs.
 */
using other;
using plug;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    [RequireComponent(typeof(Image))]
    public class ImageOutline : UiEvent
    {
        private Image image, outline;
        

        void Awake()
        {
            image = GetComponent<Image>();
            var outlineGameObject = new GameObject("Outline");
            outlineGameObject.layer = gameObject.layer;
            var rect = outlineGameObject.AddComponent<RectTransform>();
            outline = outlineGameObject.AddComponent<Image>();
            rect.SetParent(transform);
            // The new outline is the last child. If a NewTag child exists, the outline moves just
            // before the previous last child, so that child still draws on top of it.
            if(image.transform.Find("NewTag"))
            {
                rect.SetSiblingIndex(transform.childCount - 2);
            }
            rect.localScale = Vector3.one;
            rect.anchoredPosition = Vector2.zero;
            rect.sizeDelta = image.rectTransform.sizeDelta;
            outline.sprite = image.sprite;
            outline.material = MaterialManager.Instance[VisualState.UIGlowOutline];
            outline.gameObject.SetActive(false);
        }

        protected override void OnCursorEnter()
        {
            base.OnCursorEnter();
            outline.gameObject.SetActive(true);
        }

        protected override void OnCursorExit()
        {
            base.OnCursorExit();
            outline.gameObject.SetActive(false);
        }
        protected override void OnCursorClick()
        {
            base.OnCursorClick();
            outline.gameObject.SetActive(false);
        }
    }
}
