/*
 * A clickable fishing spot that waits for a bite and pays coins if clicked while the bite lasts.
 * After triggerTime seconds it enters BiteTrigger, then BiteLoop when that animation completes.
 * From then the player has failTime seconds to click before it drops to Fail. A click during
 * BiteLoop moves to Get_1 through Get_4 by the number of earlier catches and plays a matching
 * sound. When their animations complete, the first three catches pay coins and go through Recover
 * back to Idle and a new wait. The fourth catch unlocks an achievement and hides the object.
 */
using DG.Tweening;
using game.Detail;
using game.manager;
using game.Other;
using plug;
using UnityEngine;

namespace other
{
    public class Level_5_2_Fishing : ClickableItem, IAnimatorController, IPlug
    {
        [SerializeField]
        private int coin_1 = 10;
        [SerializeField]
        private int coin_2 = 20;
        [SerializeField]
        private int coin_3 = 30;
        [SerializeField]
        private int coin_4 = 40;
        [SerializeField]
        private int triggerTime = 60;
        [SerializeField]
        private Transform coinPos;
        [SerializeField]
        private int failTime = 20;

        private int curClickTimes;

        FishingState curState
        {
            get
            {
                return animController.CurState;
            }
            set
            {
                animController.SetAnim(value);
            }
        }

        private Level_5_2_Fishing_AnimController animController;

        private void Awake()
        {
            animController = new Level_5_2_Fishing_AnimController(this);
            curState = FishingState.Idle;
            // The first wait starts here. Every later wait is started when a Recover animation
            // completes.
            DelayTrigger();
        }

        private void GiveCoin()
        {
            // Called after curClickTimes has been incremented, so values 1 to 3 pay for the first,
            // second and third catches. The Get_4 path does not call it.
            switch (curClickTimes)
            {
                case 1:
                    CoinManager.Instance.GiveCoinWithFx(coinPos.position, coin_1);
                    break;
                case 2:
                    CoinManager.Instance.GiveCoinWithFx(coinPos.position, coin_2);
                    break;
                case 3:
                    CoinManager.Instance.GiveCoinWithFx(coinPos.position, coin_3);
                    break;
                default:
                    break;
            }
        }

        protected override void OnCursorClick()
        {
            // Clicks outside BiteLoop are ignored. The accepted click moves the state to a Get
            // state, so each bite takes at most one click.
            if (curState != FishingState.BiteLoop)
            {
                return;
            }
            switch (curClickTimes)
            {
                case 0:
                    Level_Audio_Level_5_2.Instance.Level_5_2_Fishing_Small_Fx.PlayClip();
                    curState = FishingState.Get_1;
                    break;
                case 1:
                    Level_Audio_Level_5_2.Instance.Level_5_2_Fishing_Small_Fx.PlayClip();
                    curState = FishingState.Get_2;
                    break;
                case 2:
                    Level_Audio_Level_5_2.Instance.Level_5_2_Fishing_Big_Fx.PlayClip();
                    curState = FishingState.Get_3;
                    break;
                case 3:
                    Level_Audio_Level_5_2.Instance.Level_5_2_Fishing_Fall_Fx.PlayClip();
                    curState = FishingState.Get_4;
                    break;
            }
            // Counts catches across every bite and is never reset.
            curClickTimes++;
        }

        private void DelayTrigger()
        {
            // triggerTime is an int, so the wait is whole seconds, 60 by default.
            this.DelayExecute(triggerTime, () =>
            {
                curState = FishingState.BiteTrigger;
            });
        }

        private void DelayFail()
        {
            this.DelayExecute(failTime, () =>
            {
                // The state is checked when the timer fires, so a click that already moved the
                // state to a Get state means no Fail is set.
                if (curState == FishingState.BiteLoop)
                {
                    curState = FishingState.Fail;
                }
            });
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Recover is the shared way back to Idle after both a catch and a failed bite, and
            // finishing it restarts the triggerTime wait.
            switch (curState)
            {
                case FishingState.Get_1:
                    GiveCoin();
                    curState = FishingState.Recover;
                    break;
                case FishingState.Get_2:
                    GiveCoin();
                    curState = FishingState.Recover;
                    break;
                case FishingState.Get_3:
                    GiveCoin();
                    curState = FishingState.Recover;
                    break;
                case FishingState.Get_4:
                    SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_40);
                    gameObject.SetActive(false);
                    break;
                case FishingState.Recover:
                    curState = FishingState.Idle;
                    DelayTrigger();
                    break;
                case FishingState.BiteTrigger:
                    curState = FishingState.BiteLoop;
                    // The failTime window starts only when the BiteTrigger animation completes,
                    // not when the bite is triggered.
                    DelayFail();
                    break;
                case FishingState.Fail:
                    curState = FishingState.Recover;
                    break;
                default:
                    break;
            }
        }
    }
}
