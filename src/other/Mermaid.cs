/*
 * Mermaid is a clickable scene object that plays its Active animation on every ClickTimes-th click
 * and sets Idle on the other clicks. AnimatorStateComplete puts it back to Idle after Active. Its
 * curState property reads from and writes to a MermaidAnimController, which maps each MermaidState
 * to an animator state hash and plays that state from the start.
 */
using System.Collections.Generic;
using UnityEngine;
using game.Other;
using plug;
using game;
using game.Detail;
using data;

namespace other {
    /// <summary>
    /// TestCode
    /// </summary>
    public class Mermaid : ClickableItem, IAnimatorController, IPlug {
        [SerializeField]
        int ClickTimes = 2;

        int curClickTimes = 0;
        MermaidAnimController mermaidAnimController;

        MermaidState curState {
            get => mermaidAnimController.CurState;
            set => mermaidAnimController.SetAnim(value);
        }

        private void Awake() {
            // The controller must exist before curState is set, because the setter forwards to it.
            mermaidAnimController = new MermaidAnimController(this);
            curState = MermaidState.Idle;
        }

        protected override void OnCursorClick() {
            // With the default ClickTimes of 2, the first click sets Idle, and the second sets
            // Active and resets the count to zero.
            curClickTimes++;
            if(curClickTimes < ClickTimes) {
                curState = MermaidState.Idle;
                return;
            }
            curClickTimes = 0;
            curState = MermaidState.Active;
        }

        private void PlayAudioFx() {
            Level_Audio_Level_1_2.Instance.Level_1_2_MermaidFx.PlayClip();
        }

        public void AnimatorStateEnter() { }

        public void AnimatorStateComplete() {
            if(curState == MermaidState.Active) {
                curState = MermaidState.Idle;
            }
        }
    }

    /// <summary>
    /// 美人鱼动画状态机  TestCode
    /// </summary>
    public class MermaidAnimController : SM_Animator {
        private Dictionary<MermaidState, int> animStateHashDic;
        public MermaidState CurState { get; private set; }

        public MermaidAnimController(MonoBehaviour mono) : base(mono) { }

        protected override void StateDic() {
            animStateHashDic = new Dictionary<MermaidState, int>() {
                {MermaidState.Idle, AnimaHash.state_Idle},
                {MermaidState.Active, AnimaHash.state_Active},
              };

            CurState = MermaidState.Idle;
            // Keeps the base class's integer state in step with CurState.
            curState = (int)CurState;
            AddLockState(1);
        }

        public void SetAnim(MermaidState state) {
            base.SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state) {
            CurState = (MermaidState)state;
            // Plays on layer 0 from normalised time 0, so entering the current state again
            // restarts its clip; a state missing from the dictionary throws KeyNotFoundException.
            animator.Play(animStateHashDic[CurState], 0, 0);
        }
    }
}
