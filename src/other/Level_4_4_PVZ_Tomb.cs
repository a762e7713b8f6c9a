/*
 * A tomb that opens when the flowers spell its password. Level_4_4_PVZ_Flower sends digits through
 * EnterPassword, and they are appended to a buffer that a TimeThing clears when its time runs out;
 * each digit restarts that timer. When the buffer contains the password, the tomb locks and plays
 * Complete. When that clip ends, it grants an achievement, a sound and coins.
 */
using System;
using UnityEngine;
using game;
using game.Other;
using game.manager;

namespace other
{
    public class Level_4_4_PVZ_Tomb : MonoBehaviour, IAnimatorController, IPlug
    {
        /// <summary>
        /// Static handle used by the flowers; set in Awake.
        /// </summary>
        public static Level_4_4_PVZ_Tomb Instance;

        public Pvz_TombState CurState 
        {
            get { return animator.CurState; }
            set { animator.SetAnim(value); }
        }
        [SerializeField] private int coin = 50;
        [SerializeField] private Transform targetPos;
        [SerializeField] private string password;
        [SerializeField] private float lockTime = 0;
        private PVZ_Tomb_AnimController animator;
        private bool isLock;
        /// <summary>
        /// Digits entered so far; null when no sequence is in progress.
        /// </summary>
        private string currentPassword;
        private bool resetTimer = false;
        protected TimeThing timeThing { get; private set; }
        private void Awake()
        {
            Instance = this;
            animator = new PVZ_Tomb_AnimController(this);
            currentPassword = null;
            timeThing =  new TimeThing();
            isLock = false;
            timeThing.TimeOverAddListener(Complete);
        }
        public void EnterPassword(string index)
        {
            if(isLock)
            {
                return;
            }
            // The first digit of a sequence sets up the timer with lockTime and starts it.
            if(currentPassword == null)
            {
                timeThing.InitWaitTime(lockTime, 0.1f);
                timeThing.Start();
            }
            // Appending to null in C# yields just the digit.
            currentPassword += index;
            timeThing.ReStart();
            CurState = Pvz_TombState.Idle;
            // Uses Contains rather than equality, so extra digits before the password still match:
            // with password "121", entering 2, 1, 2, 1 gives "2121" and opens the tomb.
            if(currentPassword.Contains(password))
            {
                // Blocks further input at once; the success sound and the Complete state follow
                // half a second later.
                isLock = true;
                this.DelayExecute(0.5f, ()=>{
                    Level_Audio_Level_4_4.Instance.Level_4_4_PVZ_Success_Fx.PlayClip();
                    CurState = Pvz_TombState.Complete;
                });
                return;
            }
            CurState = Pvz_TombState.Trigger;
        }

        /// <summary>
        /// Timer callback that drops the partial sequence, so the next digit starts a new one.
        /// </summary>
        private void Complete()
        {
            currentPassword = null;
        }

        public void AnimatorStateEnter()
        {
        }
        public void AnimatorStateComplete()
        {
            if(CurState == Pvz_TombState.Complete)
            {
                SteamAchievement.UnlockAchievement(SteamAchievement.ACHIEVEMENT.ACHIEVEMENT_29);
                Level_Audio_Level_4_4.Instance.Level_4_4_PVZ_ZombieFx.PlayClip();
                this.DelayExecute(1f, ()=>{ CoinManager.Instance.GiveCoinWithFx(targetPos.position, coin); });
            }
        }
    }
}
