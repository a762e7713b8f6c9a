using System;
using System.Collections.Generic;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Animator component of Level_1_5_Boss: plays its Level_1_5_BossState on the animator state
    /// of the same name. The boss stands still and never takes a plain EnemyState; read as one it
    /// is in its Skill while a stage entrance plays and Idle otherwise. The entrances play to their
    /// end.
    /// </summary>
    public class Level_1_5_Boss_EnemyAnimController : EnemyAnimController
    {
        public Level_1_5_BossState bossState { get; private set; }

        protected override int curState => (int)bossState;

        public override EnemyState CurState
        {
            get => bossState == Level_1_5_BossState.Stage1_Enter || bossState == Level_1_5_BossState.Stage2_Enter
                ? EnemyState.Skill
                : EnemyState.Idle;
            set { }
        }

        public Level_1_5_Boss_EnemyAnimController(Level_1_5_Boss boss) : base(boss)
        {
        }

        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            foreach (Level_1_5_BossState state in Enum.GetValues(typeof(Level_1_5_BossState)))
            {
                StateDic.Add((int)state, Animator.StringToHash(state.ToString()));
            }
            bossState = Level_1_5_BossState.Stage1_Idle;
        }

        protected override void LockStateInit()
        {
            AddLockState((int)Level_1_5_BossState.Stage1_Enter);
            AddLockState((int)Level_1_5_BossState.Stage2_Enter);
        }

        protected override bool ForceChangeState(int newState)
        {
            return false;
        }

        public void SetAnim(Level_1_5_BossState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            bossState = (Level_1_5_BossState)state;
            animStateHash = StateDic[state];
            animator.Play(animStateHash, 0, 0);
        }
    }
}
