/*
 * A clickable egg that pays out coins after repeated clicks. Each click taken in Idle plays Click
 * and decrements clickTimes, and once clickTimes reaches 0 the next click plays Trigger. For
 * example, with clickTimes = 2, clicks one and two play Click (2→1, 1→0) and click three plays
 * Trigger. When Trigger completes, the egg disappears, unlocks an achievement and drops giveCoin
 * coins one unit above itself.
 */
using UnityEngine;
using game;
using game.Detail;
using game.Other;
using game.manager;
using plug;

namespace other
{
    public class GreenEgg : ClickableItem, IAnimatorController, IPlug
    {
        [SerializeField] private int clickTimes = 2;
        [SerializeField] private int giveCoin = 10;
        

        private GreenEggAnimController greenEggAnimController;

        private GreenEggState curState
        {
            get => greenEggAnimController.CurState;
            set => greenEggAnimController.SetAnim(value);
        }

        private void Awake()
        {
            greenEggAnimController = new GreenEggAnimController(this);
            curState = GreenEggState.Idle;
        }
        
        protected override void OnCursorClick()
        {
            if (curState != GreenEggState.Idle)
            {
                return;
            }
            curState = clickTimes > 0 ? GreenEggState.Click : GreenEggState.Trigger;
            // The decrement also runs on the Trigger click, leaving the counter at -1. The egg
            // never returns to Idle after Trigger, so the counter is not read again.
            clickTimes--;
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            switch (curState)
            {
                case GreenEggState.Click:
                    // Only Click returns to Idle. Trigger leads to Disappear, which has no case
                    // here, so the payout happens once.
                    curState = GreenEggState.Idle;
                    break;
                case GreenEggState.Trigger:
                    curState = GreenEggState.Disappear;
                    SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_22);
                    CoinManager.Instance.GiveCoinWithFx(transform.position + new Vector3(0, 1, 0), giveCoin);
                    break;
            }
        }
    }
}
