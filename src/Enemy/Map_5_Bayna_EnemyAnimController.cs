using System.Collections.Generic;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Animator of Bayna, the map 5 witch who walks hidden in shadow between her stops. Her int
    /// states are Map_5_Bayna_State values, each playing the animator state of the same name; she
    /// chooses every state herself, so only Dead is held to its end (nothing replaces it).
    /// </summary>
    public class Map_5_Bayna_EnemyAnimController : EnemyAnimController
    {
        public Map_5_Bayna_State BaynaCurState { get; private set; }

        protected override int curState => (int)BaynaCurState;

        /// <summary>
        /// Walk, Dizzy and Dead read as themselves, every other state as Idle; writing keeps only
        /// Walk and Dead.
        /// </summary>
        public override EnemyState CurState
        {
            get => BossToEnemyState(BaynaCurState);
            set => BaynaCurState = EnemyToBossState(value);
        }

        public Map_5_Bayna_EnemyAnimController(BaseEnemy enemy) : base(enemy)
        {
        }

        private static EnemyState BossToEnemyState(Map_5_Bayna_State state)
        {
            switch (state)
            {
                case Map_5_Bayna_State.Walk:
                    return EnemyState.Walk;
                case Map_5_Bayna_State.Dizzy:
                    return EnemyState.Dizzy;
                case Map_5_Bayna_State.Dead:
                    return EnemyState.Dead;
                default:
                    return EnemyState.Idle;
            }
        }

        private static Map_5_Bayna_State EnemyToBossState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Walk:
                    return Map_5_Bayna_State.Walk;
                case EnemyState.Dead:
                    return Map_5_Bayna_State.Dead;
                default:
                    return Map_5_Bayna_State.Idle;
            }
        }

        /// <summary>
        /// Animator states are named like the enum values. She starts in Idle, so the Idle the
        /// base sets when she is popped plays Enter (value 0), her entrance.
        /// </summary>
        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            foreach (Map_5_Bayna_State value in System.Enum.GetValues(typeof(Map_5_Bayna_State)))
            {
                StateDic.Add((int)value, Animator.StringToHash(value.ToString()));
            }
            BaynaCurState = Map_5_Bayna_State.Idle;
        }

        protected override void LockStateInit()
        {
            AddLockState((int)Map_5_Bayna_State.Dead);
        }

        /// <summary>
        /// Nothing replaces Dead.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            return false;
        }

        public override void OnPushGo()
        {
            base.OnPushGo();
            BaynaCurState = Map_5_Bayna_State.Idle;
        }

        public void SetAnim(Map_5_Bayna_State state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            BaynaCurState = (Map_5_Bayna_State)state;
            animStateHash = StateDic[state];
            animator.Play(animStateHash, 0, 0);
        }
    }
}
