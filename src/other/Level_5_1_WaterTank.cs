/*
 * A clickable water tank that breaks after a set number of clicks and pays a one-time coin reward.
 * Its state lives in a Level_5_1_WaterTank_AnimController. Reading curState asks that controller,
 * and writing it hands the new state to SetAnim. A click in Idle adds to the count, and at frame
 * end the tank moves either to Click or, once clickTimes is reached, to Trigger with an
 * achievement and coins. AnimatorStateEnter plays the click or broken sound for the state entered,
 * and AnimatorStateComplete sends a finished Click back to Idle.
 */
using DG.Tweening;
using game.Detail;
using game.manager;
using game.Other;
using plug;
using UnityEngine;

namespace other
{
    public class Level_5_1_WaterTank : ClickableItem, IAnimatorController, IPlug
    {
        [SerializeField]
        private int coin = 50;
        [SerializeField]
        private int clickTimes = 3;

        /// <summary>
        /// The getter returns the controller's CurState and the setter calls its SetAnim, so the
        /// animator must exist before this property is used.
        /// </summary>
        private WaterTankState curState
        {
            get
            {
                return animator.CurState;
            }
            set
            {
                animator.SetAnim(value);
            }
        }
        private Level_5_1_WaterTank_AnimController animator;
        private int curClick;
        private bool deadComplete;

        private void Awake()
        {
            // The controller is built with this component as its MonoBehaviour, before any click
            // or animator event can read curState.
            animator = new Level_5_1_WaterTank_AnimController(this);
            deadComplete = false;
        }

        protected override void OnCursorClick()
        {
            if(curState == WaterTankState.Trigger && deadComplete)
            {
                gameObject.SetActive(false);
                return;
            }
            switch (curState)
            {
                // Only clicks in Idle are counted, so clicks made while the Click animation is
                // still playing are ignored.
                case WaterTankState.Idle:
                    curClick++;
                    // The count is checked at frame end. With the default clickTimes of 3, the
                    // first two clicks play Click, and the third sets Trigger, unlocks the
                    // achievement and pays coin 3 units above the tank.
                    this.FrameEndExecute(() =>
                    {
                        if (curClick >= clickTimes)
                        {
                            curState = WaterTankState.Trigger;
                            SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_38);
                            CoinManager.Instance.GiveCoinWithFx(transform.position + new Vector3(0, 3, 0), coin);
                        }
                        else
                        {
                            curState = WaterTankState.Click;
                        }
                    });
                    break;
                case WaterTankState.Click:
                    break;
                case WaterTankState.Trigger:
                    if (deadComplete)
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                    else
                    {
                        break;
                    }
                case WaterTankState.Dead:
                    break;
                default:
                    break;
            }

        }

        public void AnimatorStateEnter()
        {
            switch (curState)
            {
                case WaterTankState.Click:
                    Level_Audio_Level_5_1.Instance.Level_5_1_WaterTank_ClickFx.PlayClip();
                    break;
                case WaterTankState.Trigger:
                    Level_Audio_Level_5_1.Instance.Level_5_1_WaterTank_BrokenFx.PlayClip();
                    break;
            }
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case WaterTankState.Click:
                    // Returning to Idle after Click is what lets the next click be counted.
                    curState = WaterTankState.Idle;
                    break;
                case WaterTankState.Trigger:
                    break;
                case WaterTankState.Dead:
                    break;
                default:
                    break;
            }
        }
    }
}
