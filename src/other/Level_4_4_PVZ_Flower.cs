/*
 * A clickable flower that feeds one password digit to the tomb. Each click while the tomb is not
 * Complete replays the Click animation, plays one of two sounds and sends index to
 * Level_4_4_PVZ_Tomb.EnterPassword. When the Click clip ends, the flower goes back to Idle.
 */
using System;
using UnityEngine;
using game;
using game.Other;
using game.Detail;

namespace other
{
    public class Level_4_4_PVZ_Flower : ClickableItem, IAnimatorController, IPlug
    {
        public FlowState curState
        {
            get {return animController.CurState;}
            set { animController.SetAnim(value); }
        }
        private PVZ_Flower_AnimController animController;
        [SerializeField] private float clickInterval = 0.1f;
        [SerializeField] private string index;
        private void Awake()
        {
            animController = new PVZ_Flower_AnimController(this);
        }

        protected override void OnCursorClick()
        {
            if(Level_4_4_PVZ_Tomb.Instance.CurState != Pvz_TombState.Complete)
            {
                // Passing through Idle first makes the Click assignment a change from Idle, even
                // when a Click is already playing.
                curState = FlowState.Idle;
                curState = FlowState.Click;
                // An index of "1" gets the first flower sound, and any other value gets the
                // second.
                if(index.Equals("1"))
                {
                    Level_Audio_Level_4_4.Instance.Level_4_4_PVZ_Flower_1_Fx.PlayClip();
                }
                else
                {
                    Level_Audio_Level_4_4.Instance.Level_4_4_PVZ_Flower_2_Fx.PlayClip();
                }
                Level_4_4_PVZ_Tomb.Instance.EnterPassword(index);
            }
        }
        public void AnimatorStateEnter()
        {
        }
        public void AnimatorStateComplete()
        {
            if(curState == FlowState.Click)
            {
                curState = FlowState.Idle;
            }
        }
    }
}
