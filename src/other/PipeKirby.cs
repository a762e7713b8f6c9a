/*
 * Handles a ring object. A click while Active pays coins at coinPos, plays a level sound, unlocks
 * an achievement and moves to Trigger. When the Trigger animation completes, the state moves to
 * Idle.
 */
using UnityEngine;
using UnityEngine.InputSystem;

namespace other
{
    /// <summary>
    /// 管道里的粉红球
    /// </summary>
    public class PipeKirby : ERing
    {
        protected override void OnCursorClick()
        {
            // Clicks in Trigger or Idle do nothing, so one Active period yields one reward.
            if (curState == NormalState.Active)
            {
                Class_Singleton<game.manager.CoinManager>.Instance.GiveCoinWithFx(coinPos.position, giveCoin);
                Level_Audio_Level_2_2.Instance.Level_2_2_kirbyFx.PlayClip();
                SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_10);
                curState = NormalState.Trigger;
            }
        }

        public override void AnimatorStateComplete()
        {
            if (curState == NormalState.Trigger)
            {
                curState = NormalState.Idle;
            }
        }
    }
}
