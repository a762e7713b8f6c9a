/*
 * A clickable mushroom that replays its Click animation and sound on every click, then returns to
 * Idle when the clip ends. It reuses the flower animation controller and its FlowState values.
 */
using UnityEngine;
using game;
using game.Other;
using game.Detail;
using data;

namespace other
{
    public class Level_4_4_SmallMush : ClickableItem, IAnimatorController, IPlug
    {
        public FlowState curState
        {
            get {return animController.CurState;}
            set { animController.SetAnim(value); }
        }
        private PVZ_Flower_AnimController animController;
        private void Awake()
        {
            animController = new PVZ_Flower_AnimController(this);
        }

        [SerializeField] private FxAudioSourceClip fxAudioSourceClip;
        protected override void OnCursorClick()
        {
            // Setting Idle first makes each click a fresh change into Click, even during a Click
            // already playing.
            curState = FlowState.Idle;
            curState = FlowState.Click;
            fxAudioSourceClip.PlayClip();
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
