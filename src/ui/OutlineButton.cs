/*
 * Shows a glow outline over a UI image while the pointer is over it. Awake builds a hidden child
 * image named Outline with the same sprite and size and the glow material from MaterialManager.
 * Pointer enter and exit only switch that child on and off.
 */
using other;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ui
{
    public class OutlineButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        private UnityEngine.UI.Image image;
        private UnityEngine.UI.Image outline;

        private void Awake()
        {
            image = GetComponent<UnityEngine.UI.Image>();
            GameObject outlineObj = new GameObject("Outline");
            RectTransform rect = outlineObj.AddComponent<RectTransform>();
            outline = outlineObj.AddComponent<UnityEngine.UI.Image>();

            rect.SetParent(transform, false);
            // When a NewTag child exists, the outline moves one slot before the last child, so the
            // child that was last still draws over it.
            if (transform.Find("NewTag"))
            {
                rect.SetSiblingIndex(transform.childCount - 2);
            }
            rect.anchoredPosition = Vector2.zero;
            rect.sizeDelta = image.rectTransform.sizeDelta;

            outline.sprite = image.sprite;
            outline.material = MaterialManager.Instance[plug.VisualState.UIGlowOutline];
            outline.gameObject.SetActive(false);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            outline.gameObject.SetActive(true);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            outline.gameObject.SetActive(false);
        }
    }
}
