/*
 * Maps a soldier's logical state to Animator clips. ChangeAnimState records the new CurState,
 * reduces it to the state whose clip is played (walk variants to Walk, Freeze and GameOver to
 * Idle) and starts that clip from the beginning on layer 0. ForceChangeState decides which
 * requests override the current state. WaitStateComplete times the end of a state from
 * StateTimeDic, keyed by the played clip state, and then calls Complete. StateTimeDic is taken
 * from the soldier's data in the constructor.
 */
using System.Collections.Generic;

using cfg;

using data;

using game;
using game.manager;
using game.Other;

using UnityEngine;

namespace soldier
{
    public class SoldierAnimController : BaseAnimController
    {
        /// <summary>
        /// The logical state; curState exposes it to the base class as an int.
        /// </summary>
        public SoldierState CurState { get; protected set; }

        protected Dictionary<SoldierState, int> animStateHashDic;
        protected SerializableDic<SoldierState, float> StateTimeDic;

        /// <summary>
        /// The state whose clip is actually playing. It can differ from CurState, and it is the key
        /// into StateTimeDic.
        /// </summary>
        protected SoldierState animState { get; set; }

        protected override int curState
        {
            get
            {
                return (int)CurState;
            }
        }

        public SoldierAnimController(BaseSoldier soldier) : base(soldier, soldier)
        {
            // WaitStateComplete looks up the current animState in this table, so every clip state
            // that gets played needs an entry.
            StateTimeDic = soldier.data.StateTimeDic;
        }

        protected override void SetStateDic()
        {
            animStateHashDic = new Dictionary<SoldierState, int>()
            {
                { SoldierState.Idle, AnimaHash.state_Idle },
                { SoldierState.Melee_Atk, AnimaHash.state_MeleeAtk },
                {SoldierState.WalkToTarget,AnimaHash.state_Walk},
                {SoldierState.WalkToEnemy,AnimaHash.state_Walk},
                {SoldierState.Skill,AnimaHash.state_Skill},
                {SoldierState.ForceWalkToTarget,AnimaHash.state_Walk},
                {SoldierState.Walk,AnimaHash.state_Walk},
                {SoldierState.Dead,AnimaHash.state_Dead},
                {SoldierState.Freeze,AnimaHash.state_Idle},
                {SoldierState.GameOver,AnimaHash.state_Idle},
            };
            CurState = SoldierState.Idle;
            AddLockState((int)SoldierState.GameOver);
            AddLockState((int)SoldierState.Melee_Atk);
            AddLockState((int)SoldierState.Dead);
            AddLockState((int)SoldierState.ForceWalkToTarget);
            AddLockState((int)SoldierState.Freeze);
        }

        public override void OnPushGo()
        {
            // CurState is reset to Idle before the base OnPushGo runs.
            CurState = SoldierState.Idle;
            base.OnPushGo();
        }

        public void SetAnim(SoldierState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (SoldierState)state;
            switch (CurState)
            {
                case SoldierState.Walk:
                case SoldierState.WalkToTarget:
                case SoldierState.WalkToEnemy:
                case SoldierState.ForceWalkToTarget:
                    // Example: a ForceWalkToTarget request sets CurState to ForceWalkToTarget but
                    // animState to Walk, so the walk hash plays.
                    animState = SoldierState.Walk;
                    break;
                case SoldierState.Freeze:
                case SoldierState.GameOver:
                    animState = SoldierState.Idle;
                    break;

                default:
                    animState = CurState;
                    break;
            }
            // A normalized time of 0 restarts the clip even if it is already playing. A state
            // missing from animStateHashDic makes the Dictionary indexer throw
            // KeyNotFoundException.
            animator.Play(animStateHashDic[animState], 0, 0);
        }

        protected override bool ForceChangeState(int newState)
        {
            // Dead and GameOver are final: no request overrides them, not even a Dead request.
            SoldierState state = CurState;
            switch (state)
            {
                case SoldierState.Dead:
                case SoldierState.GameOver:
                    return false;

                default:
                    break;
            }

            // From any other state a Dead request always wins. Otherwise only ForceWalkToTarget
            // forces its way in, and every other request returns false.
            if (CurState != SoldierState.Dead && newState == (int)SoldierState.Dead)
            {
                return true;
            }

            state = (SoldierState)newState;
            switch (state)
            {
                case SoldierState.ForceWalkToTarget:
                    return true;

                default:
                    break;
            }

            return false;
        }

        protected override void WaitStateComplete(int tempState)
        {
            // StateTimeDic[animState] is read only when the frame-end callback runs, so it uses
            // animState as it stands then. After that delay, Complete receives the state captured
            // in tempState.
            animatorController.AnimatorStateEnter();
            Mono_Extend.FrameEndExecute(go, () =>
            {
                Mono_Extend.DelayExecute(go, StateTimeDic[animState], () =>
                {
                    Complete(tempState);
                });
            });
        }
    }
}
