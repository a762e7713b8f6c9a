/*
 * Moves a singleton highlight frame over one of a list of LinkPanels by copying that panel's
 * parent, anchors, pivot, position and size plus outlineSize. Gamepad directions arrive through
 * Select, pass the device filter in SelectPanel and come back to ReadValue. ReadValue either steps
 * through the list or jumps to fixed slots. index records the highlighted panel for
 * GetSelectContent.
 */
using System.Collections.Generic;
using data;
using other;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

namespace ui
{
    public class SelectPanel_UI : Mono_Singleton<SelectPanel_UI>
    {
        public selectType selectType;
        public Vector2 outlineSize = new Vector2(5, 5);
        List<LinkPanel> linkPanels = new List<LinkPanel>();
        SelectPanel selectPanel;

        public int index { get; private set; }

        public RectTransform rectTransform { get; protected set; }

        protected override void Awake()
        {
            base.Awake();
            rectTransform = GetComponent<RectTransform>();
            index = -1;
            // selectPanel exists only 0.1 s after Awake; a Select call before that has no panel to
            // forward to.
            this.DelayExecute(0.1f, () =>
            {
                selectPanel = new SelectPanel(transform, this);
            });
        }

        public void SetLinkPanels(List<LinkPanel> panels)
        {
            // A null list hides the frame; any other list must hold at least one panel, since
            // SetOnIndex reads entry 0.
            if (panels == null)
            {
                gameObject.SetActive(false);
                return;
            }
            gameObject.SetActive(true);
            linkPanels = panels;
            SetOnIndex(0);
        }

        private void SetOnIndex(int index)
        {
            // Indexes wrap: with 3 panels, -1 becomes 2 and 3 becomes 0.
            if (index < 0) index = linkPanels.Count - 1;
            else if (index >= linkPanels.Count) index = 0;
            this.index = index;
            var targetRect = linkPanels[index].rectTransform;
            // Sharing the target's parent makes the copied anchored position mean the same spot;
            // the size grows by outlineSize, 5 by 5 by default, around the copied pivot.
            rectTransform.SetParent(targetRect.parent);
            rectTransform.anchorMin = targetRect.anchorMin;
            rectTransform.anchorMax = targetRect.anchorMax;
            rectTransform.pivot = targetRect.pivot;
            rectTransform.anchoredPosition = targetRect.anchoredPosition;
            rectTransform.sizeDelta = targetRect.sizeDelta + outlineSize;
            gameObject.SetActive(true);
        }

        public void Select(InputAction.CallbackContext context)
        {
            selectPanel.MouseMove(context);
        }

        public Data GetSelectContent()
        {
            return linkPanels[index].Content;
        }

        public void ReadValue(Vector2 vector2)
        {
            if (selectType == selectType.ListSelect)
            {
                ListSelect(vector2);
            }
            else if (selectType == selectType.CrossSelect)
            {
                CrossSelect(vector2);
            }
        }

        private void CrossSelect(Vector2 dir)
        {
            // Vector2 equality only matches near-exact unit directions, so partial or diagonal
            // stick values do nothing; with fewer than four panels the higher slots wrap, so left
            // picks 0 when there are three.
            if (dir == Vector2.up)
            {
                SetOnIndex(0);
            }
            else if (dir == Vector2.right)
            {
                SetOnIndex(1);
            }
            else if (dir == Vector2.down)
            {
                SetOnIndex(2);
            }
            else if (dir == Vector2.left)
            {
                SetOnIndex(3);
            }
        }

        private void ListSelect(Vector2 dir)
        {
            // Right has no effect in list mode.
            if (dir == Vector2.up || dir == Vector2.left)
            {
                SetOnIndex(index - 1);
            }
            else if (dir == Vector2.down)
            {
                SetOnIndex(index + 1);
            }
        }
    }
}
