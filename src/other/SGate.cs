/*
 * Runs a clickable stone gate through stages. Clicks move it from Idle_0 to Idle_1 to Idle_2, and
 * each click in Idle_2 plays Idle_2_Click with sounds and an achievement. AnimatorStateComplete
 * counts those click animations and, after stage_3_changeTimes of them, moves to Idle_3. The next
 * click in Idle_3 pays coins and hides the gate. cantClick allows at most one handled click per
 * interval of 0.8 seconds.
 */
using data;
using game.manager;
using tool;
using DG.Tweening;
using item;
using UnityEngine;
using UnityEngine.InputSystem;

namespace other
{
    public class SGate : game.Detail.ClickableItem, game.Other.IAnimatorController, IPlug
    {
        [SerializeField] protected int giveCoin = 50;
        [SerializeField] protected Transform coinPos;

        SGageAnimController sgAnimController;

        int stage_3_changeTimes = 3; // 点击3次则开门
        int curChangeTimes = 0; // 当前触发次数
        float interval = 0.8f;
        /// <summary>
        /// Set by each accepted click and cleared by a delayed call, so clicks inside the window
        /// are dropped before the state switch.
        /// </summary>
        bool cantClick = false;

        SGageState curState
        {
            get { return sgAnimController.CurState; }
            set { sgAnimController.SetAnim(value); }
        }

        void Awake()
        {
            sgAnimController = new SGageAnimController(this);
            curState = SGageState.Idle_0;
            curChangeTimes = 0;
            cantClick = false;
        }

        protected override void OnCursorClick()
        {
            if (cantClick) return;
            cantClick = true;
            this.DelayExecute(interval, () => { cantClick = false; });

            // A click during Idle_2_Click matches no case, so it only restarts the cooldown.
            switch (curState)
            {
                case SGageState.Idle_0:
                    FxPlayer.PlayFx("Fx_SGChange", transform.position);
                    curState = SGageState.Idle_1;
                    break;
                case SGageState.Idle_1:
                    FxPlayer.PlayFx("Fx_SGChange", transform.position);
                    curState = SGageState.Idle_2;
                    break;
                case SGageState.Idle_2:
                    curState = SGageState.Idle_2_Click;
                    Level_Audio_Level_2_2.Instance.Level_2_2_StoneGate_JumpFx.PlayClip();
                    // This runs on every Idle_2 click, three times with the default count.
                    SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_11);
                    this.DelayExecute(0.35f,
                        () => { Level_Audio_Level_2_2.Instance.Level_2_2_StoneGate_TransformFx.PlayClip(); });
                    break;
                case SGageState.Idle_3:
                    // Only the Idle_3 click pays, and it also deactivates the gate.
                    Class_Singleton<CoinManager>.Instance.GiveCoinWithFx(coinPos.position, giveCoin);
                    FxPlayer.PlayFx("Fx_SGChange", transform.position);
                    gameObject.SetActive(false);
                    break;
            }
        }

        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // 点击完
            if (curState == SGageState.Idle_2_Click)
            {
                // Counts finished click animations; with stage_3_changeTimes at 3, the first two
                // return to Idle_2 and the third moves to Idle_3.
                curChangeTimes++;

                if (curChangeTimes >= stage_3_changeTimes)
                {
                    // 开门 
                    FxPlayer.PlayFx("Fx_SGChange", transform.position);
                    curState = SGageState.Idle_3;
                }
                else
                {
                    curState = SGageState.Idle_2;
                }
            }
        }
    }
}
