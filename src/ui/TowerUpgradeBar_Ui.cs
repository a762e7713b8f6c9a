/*
 * Drives the upgrade progress bar next to a tower's menu. SetProgress fills the bar image and
 * raises the liquid image to match. The bar slides between a right position and a left position,
 * and the left one depends on whether one or two buttons are beside it. It also fades in and out,
 * and its State is passed through to the UpgradeBar animation component among its children.
 */
using data;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    public class TowerUpgradeBar_Ui : MonoBehaviour
    {
        private UpgradeBar UpgradeBar;
        [SerializeField] Image upgradeProgressImg;
        [SerializeField] Image liquidImage;
        [SerializeField] Image barBgImage;
        
        /// <summary>
        /// These are anchored positions. LeftPos switches between the two left values through
        /// CheckIsOneOrTwo.
        /// </summary>
        private Vector2 TwoLeftPos = new Vector2(-3.65f, 0.08f);
        private Vector2 OneLeftPos = new Vector2(-3.2f, 0.08f);
        private Vector2 RightPos = new Vector2(-2f, 0.08f);
        private BaseTowerUi baseTowerUi;
        
        private RectTransform rectTransform;
        
        private bool isRight;
        private bool isActive;

        private const float showTime = 0.3f;
        private const float moveTime = 0.3f;
        private Vector2 LeftPos;
        
        /// <summary>
        /// The liquid's y moves linearly from 0.6 at progress 0 to 2.34 at progress 1. At progress
        /// 0.5 it sits at 0.6 + 1.74 * 0.5 = 1.47.
        /// </summary>
        private const float liquidMin = 0.6f;
        private const float liquidMax = 2.34f;
        private const float liquidLength = liquidMax - liquidMin;

        public UpgradeBarState State
        {
            get => UpgradeBar.State;
            set => UpgradeBar.State = value;
        }
        
        
        public void SetProgress(float progress)
        {
            this.upgradeProgressImg.fillAmount = progress;

            this.liquidImage.rectTransform.anchoredPosition = new Vector2(0f, liquidMin + liquidLength * progress);
        }
        
        private void Awake()
        {
            rectTransform = transform.GetComponent<RectTransform>();
            isRight = false;
            isActive = true;
            LeftPos = TwoLeftPos;
            this.UpgradeBar = transform.GetComponentInChildren<UpgradeBar>();
        }
        
        public void SetTower(BaseTowerUi ui)
        {
            baseTowerUi = ui;
            isRight = true;
            // A zero-length tween snaps the bar right and marks it so. A later MoveBar(true) then
            // does nothing until the bar has gone left.
            rectTransform.DOAnchorPos(RightPos, 0f);
        }
        
        public void SetActive(bool active)
        {
            // A bar in Max or Max_Idle is passed through Idle and then set to Max_Idle, so it
            // settles in the idle max state and does not replay the Max state.
            switch (State)
            {
                case UpgradeBarState.Max:
                case UpgradeBarState.Max_Idle:
                    State = UpgradeBarState.Idle;
                    State = UpgradeBarState.Max_Idle;
                    break;
            }
            
            // A final tower's bar is hidden at once, whatever value active has.
            if (baseTowerUi.tower.IsFinal)
            {
                FadeAll(0f);
                return;
            }

            // isActive makes repeated calls with the same value start no new fade.
            if (active && !isActive)
            {
                ShowAll(0.3f);
            }
            
            else if (!active && isActive)
            {
                FadeAll(0.3f);
            }
        }

        private void FadeAll(float time)
        {
            isActive = false;
            upgradeProgressImg.DOFade(0f, time);
            liquidImage.DOFade(0f, time);
            barBgImage.DOFade(0f, time);
        }

        private void ShowAll(float time)
        {
            isActive = true;
            upgradeProgressImg.DOFade(1f, time);
            liquidImage.DOFade(1f, time);
            barBgImage.DOFade(1f, time);
        }

        /// <summary>
        /// Slides over 0.3 seconds. Each direction does nothing if the bar is already on that side.
        /// </summary>
        public void MoveBar(bool isRight)
        {
            if (isRight)
            {
                MoveToRight(moveTime);
            }
            else
            {
                MoveToLeft(moveTime);
            }
        }
        private void MoveToRight(float time)
        {
            if (isRight)
                return;
            
            isRight = true;
            rectTransform.DOAnchorPos(RightPos, time);
        }

        
        private void MoveToLeft(float time)
        {
            if (!isRight)
                return;
            
            isRight = false;
            rectTransform.DOAnchorPos(LeftPos, time);
        }
        
        /// <summary>
        /// Picks the left position for one or two buttons and jumps there at once, marking the bar
        /// as on the left.
        /// </summary>
        public void CheckIsOneOrTwo(bool isOne)
        {
            if (isOne)
                LeftPos = OneLeftPos;
            else
                LeftPos = TwoLeftPos;
            
            this.rectTransform.anchoredPosition = LeftPos;
            isRight = false;
        }
    }
}
