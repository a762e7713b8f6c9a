using System.Collections.Generic;
using data;
using game;
using game.Other;

namespace tower
{
    /// <summary>
    /// Animator component of a tower. CurState is the state asked for; animState is the clip
    /// state played for it, whose length comes from the tower data's StateTimeDic.
    /// </summary>
    public class TowerAnimController : BaseAnimController
    {
        protected BaseTower tower;

        public TowerState CurState { get; protected set; }

        /// <summary>
        /// The state whose clip plays, and the key of StateTimeDic.
        /// </summary>
        protected TowerState animState;

        protected Dictionary<TowerState, int> animStateHashDic;

        /// <summary>
        /// Seconds each clip state plays before it completes; the tower data's table, unless a
        /// subclass swaps in a changed copy.
        /// </summary>
        protected SerializableDic<TowerState, float> StateTimeDic;

        protected override int curState => (int)CurState;

        public TowerAnimController(BaseTower tower) : base(tower, tower)
        {
            this.tower = tower;
            StateTimeDic = tower.data.StateTimeDic;
        }

        protected override void SetStateDic()
        {
            ResetAnimDic();
            LockStateInit();
        }

        /// <summary>
        /// Attack, skill and destroy have their own clips; the pick, upgrade and game over states
        /// show idle.
        /// </summary>
        protected virtual void ResetAnimDic()
        {
            animStateHashDic = new Dictionary<TowerState, int>()
            {
                { TowerState.Idle, AnimaHash.state_Idle },
                { TowerState.Attack, AnimaHash.state_Attack },
                { TowerState.Skill, AnimaHash.state_Skill },
                { TowerState.Destroy, AnimaHash.state_Destroy },
                { TowerState.OnPick, AnimaHash.state_Idle },
                { TowerState.Upgrading, AnimaHash.state_Idle },
                { TowerState.UpgradComplete, AnimaHash.state_Idle },
                { TowerState.GameOver, AnimaHash.state_Idle },
            };
        }

        /// <summary>
        /// Locked states cannot be interrupted by ordinary state changes; see ForceChangeState for
        /// the exceptions.
        /// </summary>
        protected virtual void LockStateInit()
        {
            AddLockState(TowerState.Skill);
            AddLockState(TowerState.Destroy);
            AddLockState(TowerState.OnPick);
            AddLockState(TowerState.GameOver);
        }

        /// <summary>
        /// Nothing can leave GameOver or Destroy; from any other state, OnPick, GameOver and
        /// Destroy force their way through a lock.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            var state = CurState;
            if (state == TowerState.GameOver || state == TowerState.Destroy)
            {
                return false;
            }
            state = (TowerState)newState;
            return state == TowerState.OnPick || state == TowerState.GameOver || state == TowerState.Destroy;
        }

        public void SetAnim(TowerState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (TowerState)state;
            switch (CurState)
            {
                case TowerState.OnPick:
                case TowerState.Upgrading:
                case TowerState.UpgradComplete:
                    animState = TowerState.Idle;
                    break;

                default:
                    animState = CurState;
                    break;
            }
            animator.Play(animStateHashDic[animState], 0, 0);
        }

        /// <summary>
        /// The state completes after its clip state's time in StateTimeDic; a missing key throws.
        /// </summary>
        protected override void WaitStateComplete(int tempState)
        {
            animatorController.AnimatorStateEnter();
            go.DelayExecute(StateTimeDic[animState], () => { Complete(tempState); });
        }
    }
}
