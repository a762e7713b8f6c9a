/*
 * Plays the upgrade bar's animations from an enum state. UpgradeBar exposes State, and its
 * UpgradeBarAnimController maps each enum value to an animator state hash and plays it from the
 * start. When a one-shot state completes, Charging falls back to Idle and Max settles into
 * Max_Idle. The controller is created in Awake, so State cannot be used before Awake.
 */
using System.Collections.Generic;
using game;
using game.Other;
using other;
using UnityEngine;

namespace ui
{
    public class UpgradeBar : MonoBehaviour, IAnimatorController, IPlug
    {
        private UpgradeBarAnimController animController;
        
        public UpgradeBarState State
        {
            get => animController.CurState;
            set => animController.SetAnim(value);
        }
        
        private void Awake()
        {
            this.animController = new UpgradeBarAnimController(this);
        }

        public void AnimatorStateEnter()
        {
            
        }

        public void AnimatorStateComplete()
        {
            switch (State)
            {
                case UpgradeBarState.Charging:
                    State = UpgradeBarState.Idle;
                    break;
                case UpgradeBarState.Max:
                    State = UpgradeBarState.Max_Idle;
                    break;
            }
        }
        
        /// <summary>
        /// The max-state reset runs only when activating, after the object is already on, and
        /// leaves the bar in Max_Idle.
        /// </summary>
        public void SetActive(bool active)
        {
            this.gameObject.SetActive(active);
            
            if (!active)
                return;
            
            switch (State)
            {
                case UpgradeBarState.Max:
                case UpgradeBarState.Max_Idle:
                    State = UpgradeBarState.Idle;
                    State = UpgradeBarState.Max_Idle;
                    break;
            }
        }
    }
    
    public class UpgradeBarAnimController : SM_Animator
    {
        private Dictionary<UpgradeBarState, int> animStateHashDic;
        
        public UpgradeBarState CurState { get; private set; }
        
        
        public UpgradeBarAnimController(MonoBehaviour mono) : base(mono)
        {
        }

        /// <summary>
        /// Builds the enum-to-hash map and starts in Idle. It mirrors the start state into the base
        /// class as an int, because the base works with int states.
        /// </summary>
        protected override void StateDic()
        {
            this.animStateHashDic = new Dictionary<UpgradeBarState, int>()
            {
                {UpgradeBarState.Idle, AnimaHash.state_Idle},
                {UpgradeBarState.Charging, AnimaHash.state_Charging},
                {UpgradeBarState.Max, AnimaHash.state_Max},
                {UpgradeBarState.Max_Idle, AnimaHash.state_Max_Idle},
            };

            this.CurState = UpgradeBarState.Idle;

            base.curState = (int)CurState;
        }

        public void SetAnim(UpgradeBarState state)
        {
            base.SetAnim((int)state);
        }
        
        /// <summary>
        /// Casts the int back to the enum and plays that state on layer 0 from normalized time 0,
        /// so the animation restarts. A value missing from the map throws KeyNotFoundException.
        /// </summary>
        protected override void ChangeAnimState(int state)
        {
            this.CurState = (UpgradeBarState)state;
            
            this.animator.Play(animStateHashDic[CurState], 0, 0f);
        }
    }
}
