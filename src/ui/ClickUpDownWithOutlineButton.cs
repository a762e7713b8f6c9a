/*
 * Adds a glowing outline to the click-up-down button. Awake builds an "Outline" child that copies
 * the button image's sprite and size and uses the UIGlowOutline material. The outline is shown
 * through the ClickEnter hook on pointer enter. It is hidden on enable and after every cursor
 * exit.
 */
using DG.Tweening;
using game.Detail;
using game.Other;
using item;
using other;
using plug;
using so;
using timeline;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class ClickUpDownWithOutlineButton : ClickUpDownButton
    {
        protected Image image;
        private Image outline;

        protected override void Awake()
        {
            base.Awake();
            image = GetComponent<Image>();
            GameObject outlineObj = new GameObject("Outline");
            outlineObj.layer = gameObject.layer;
            RectTransform rectTransform = outlineObj.AddComponent<RectTransform>();
            outline = outlineObj.AddComponent<Image>();
            rectTransform.SetParent(transform);
            // The new outline is the last child. Moving it to childCount - 2 puts it just before
            // the previous last child, which stays drawn above it. With three children it lands at
            // index 1.
            if (transform.Find("NewTag"))
            {
                rectTransform.SetSiblingIndex(transform.childCount - 2);
            }
            rectTransform.anchoredPosition = Vector2.zero;
            // The size is copied once, so later resizes of the image are not followed.
            rectTransform.sizeDelta = image.rectTransform.sizeDelta;
            outline.sprite = image.sprite;
            outline.transform.localScale = Vector3.one;
            outline.material = Class_Singleton<MaterialManager>.Instance[VisualState.UIGlowOutline];
            outline.gameObject.SetActive(false);
        }

        public void SetOutlineSiblingIndex(int index)
        {
            outline.transform.SetSiblingIndex(index);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            outline.gameObject.SetActive(false);
        }

        protected override void ClickEnter()
        {
            outline.gameObject.SetActive(true);
        }

        protected override void OnCursorExit()
        {
            base.OnCursorExit();
            outline.gameObject.SetActive(false);
        }

        /// <summary>
        /// Public entry for running the full exit sequence, including exitAction, without a real
        /// pointer exit.
        /// </summary>
        public void Exit()
        {
            OnCursorExit();
        }
    }
}
