/*
 * Builds a paged strip of buttons cloned from a template inside a child named Panel, and slides
 * that panel one page at a time with a DOTween tween. Init must run first, because it creates the
 * button list, adds the layout group and works out the item size and page stride that AddChild and
 * SwitchPage both read. Each added button re-centres the panel and recomputes its total length.
 * Paging then offsets the panel from that centred start by whole pages, and refuses moves before
 * the first page or past the end of the content.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace other {
    public class MaskScrollPage : MonoBehaviour {
        public bool isVertical;
        public float spacing;
        public TextAnchor textAnchor;
        public GameObject ori;
        public int EachPageMax;
        public bool autoSize;
        public Button rightBtn;
        public Button leftBtn;
        private List<Button> btnList;
        private RectTransform panelRect;
        private int btnCount => btnList.Count;
        private float eachSize;
        private float switchLength;
        private float panelLength;
        private Vector2 startPos;
        private int curPage;
        private int curIndex;

        public void Init() {
            panelRect = transform.Find("Panel").GetComponent<RectTransform>();
            btnList = new List<Button>();

            HorizontalOrVerticalLayoutGroup layout;

            if(isVertical) {
                layout = panelRect.gameObject.AddComponent<VerticalLayoutGroup>();
                // Item size along the scroll axis comes from the template's sizeDelta, so every
                // clone is treated as having that size.
                eachSize = ori.GetComponent<RectTransform>().sizeDelta.y;
                panelRect.anchorMin = new Vector2(0.5f, 1);
                panelRect.anchorMax = new Vector2(0.5f, 1);
            } else {
                layout = panelRect.gameObject.AddComponent<HorizontalLayoutGroup>();
                eachSize = ori.GetComponent<RectTransform>().sizeDelta.x;
                panelRect.anchorMin = new Vector2(0, 0.5f);
                panelRect.anchorMax = new Vector2(0, 0.5f);
            }

            // One page stride: items 100 wide with spacing 10 and EachPageMax 4 give (100 + 10) *
            // 4 = 440.
            switchLength = (eachSize + spacing) * EachPageMax;

            layout.spacing = spacing;
            layout.childAlignment = textAnchor; //设置子物体的对齐方式
            // Children keep their own sizes, so the layout does not resize them away from the
            // eachSize used in the arithmetic.
            layout.childControlHeight = false;
            layout.childControlWidth = false;

            if(autoSize) {
                var fitter = panelRect.gameObject.AddComponent<ContentSizeFitter>();
                fitter.horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
                fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;
            }

            leftBtn.onClick.AddListener(() => {
                SwitchPage(false);
            });
            rightBtn.onClick.AddListener(() => {
                SwitchPage(true);
            });
        }

        public void ClearPanel() {
            // Walks backwards so RemoveAt never shifts an entry that has not been visited yet;
            // only buttons held in btnList are destroyed.
            for(int i = btnList.Count - 1; i >= 0; i--) {
                var item = btnList[i].gameObject;
                btnList.RemoveAt(i);
                Destroy(item);
            }
        }

        public Button AddBtnToPanel(UnityAction onClick) {
            // The Button may sit on the clone itself or on any of its children; a null onClick
            // still adds the button, just without a listener.
            var btn = AddChild().GetComponentInChildren<Button>();
            if(onClick != null) { btn.onClick.AddListener(onClick); }
            btnList.Add(btn);
            return btn;
        }

        private GameObject AddChild() {
            var item = Instantiate(ori, panelRect);
            item.gameObject.SetActive(true);

            int childCount = panelRect.childCount;
            // Total content length is n items plus n-1 gaps, so 3 items of 100 with spacing 10
            // give 320.
            panelLength = (eachSize + spacing) * childCount - spacing;

            if(isVertical) {
                startPos = new Vector2(0, -panelLength / 2);
            } else {
                startPos = new Vector2(panelLength / 2, 0);
            }

            // Setting the position here snaps the panel back to its centred start and drops any
            // paging offset; for the 320 length above this is (160, 0) horizontally.
            panelRect.anchoredPosition = startPos;

            return item;
        }

        private void SwitchPage(bool isRight) {
            int _curPage = isRight ? curPage + 1 : curPage - 1;
            if(_curPage < 0) { return; }

            // Rejects a page whose start lies at or beyond the end of the content: with length
            // 1090 and stride 440, page 2 (880) is allowed but page 3 (1320) is not.
            if(panelLength <= switchLength * _curPage) { return; }

            // curPage changes before the tween runs, so repeated clicks step pages at once while
            // the animation catches up.
            curPage = _curPage;

            Vector2 targetPos;
            if(isVertical) {
                // Vertical paging moves the panel up by whole pages from the recentred start.
                targetPos = new Vector2(startPos.x, startPos.y + switchLength * _curPage);
            } else {
                // Horizontal paging moves the panel left, the opposite sign from the vertical
                // branch.
                targetPos = new Vector2(startPos.x - switchLength * _curPage, startPos.y);
            }

            // Each target is computed from startPos, not from the current position, so it does not
            // depend on where a running tween has put the panel.
            panelRect.DOAnchorPos(targetPos, 0.5f);
        }

        public void SwitchToIndex(int index) {
            curIndex = index;
            // Integer division gives the page that holds the index, so index 9 with 4 per page is
            // page 2.
            int temp = index / EachPageMax;
            while(curPage != temp) {
                int before = curPage;
                SwitchPage(curPage < temp);
                // Stops when SwitchPage refuses a step, so an index beyond the content cannot loop
                // forever.
                if(curPage == before) { break; }
            }
        }
    }
}
