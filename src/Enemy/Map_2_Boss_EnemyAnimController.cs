using System;
using System.Collections.Generic;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Animator component of Map_2_Boss: plays its Map_2_Boss_State on the animator state of the
    /// same name. Boss states are kept as ints from BossStateOffset up, so they never mix with the
    /// plain EnemyState ints the enemy base still sets (Idle when popped, Dead when killed); those
    /// are played as the boss's Idle, Walk or Dead. Read as an EnemyState the boss walks while it
    /// walks or rolls, attacks in its attacks and skills, and is dead when dead.
    /// </summary>
    public class Map_2_Boss_EnemyAnimController : EnemyAnimController
    {
        private const int BossStateOffset = 100;

        public Map_2_Boss_State bossState { get; private set; }

        protected override int curState => BossStateOffset + (int)bossState;

        public override EnemyState CurState
        {
            get => ToEnemyState(bossState);
            set => bossState = ToBossState(value);
        }

        public Map_2_Boss_EnemyAnimController(Map_2_Boss boss) : base(boss)
        {
        }

        private static EnemyState ToEnemyState(Map_2_Boss_State state)
        {
            switch (state)
            {
                case Map_2_Boss_State.Walk:
                case Map_2_Boss_State.Skill_2Loop:
                    return EnemyState.Walk;
                case Map_2_Boss_State.Dead:
                    return EnemyState.Dead;
                case Map_2_Boss_State.Attack_1:
                case Map_2_Boss_State.Attack_2:
                case Map_2_Boss_State.Skill_1:
                    return EnemyState.Melee_Atk;
                case Map_2_Boss_State.Skill_3:
                case Map_2_Boss_State.Skill_4:
                    return EnemyState.Ranged_Atk;
                case Map_2_Boss_State.Skill_2Enter:
                case Map_2_Boss_State.Skill_2Exit:
                    return EnemyState.Skill;
                default:
                    return EnemyState.Idle;
            }
        }

        private static Map_2_Boss_State ToBossState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Walk:
                    return Map_2_Boss_State.Walk;
                case EnemyState.Dead:
                    return Map_2_Boss_State.Dead;
                default:
                    return Map_2_Boss_State.Idle;
            }
        }

        /// <summary>
        /// Animator states are named like the enum values.
        /// </summary>
        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            foreach (Map_2_Boss_State state in Enum.GetValues(typeof(Map_2_Boss_State)))
            {
                StateDic.Add(BossStateOffset + (int)state, Animator.StringToHash(state.ToString()));
            }
            bossState = Map_2_Boss_State.Appear;
        }

        /// <summary>
        /// The entrance, the attacks, the roll's enter and exit and death play to their end.
        /// </summary>
        protected override void LockStateInit()
        {
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Appear);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Attack_1);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Attack_2);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Skill_1);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Skill_2Enter);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Skill_2Exit);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Skill_3);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Skill_4);
            AddLockState(BossStateOffset + (int)Map_2_Boss_State.Dead);
            AddLockState((int)EnemyState.Dead);
        }

        /// <summary>
        /// Nothing replaces Dead; Dead breaks any lock, and the end of the roll cuts in whenever
        /// its time is up.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            if (bossState == Map_2_Boss_State.Dead)
                return false;
            Map_2_Boss_State newBossState = ToBossState(newState);
            return newBossState == Map_2_Boss_State.Dead || newBossState == Map_2_Boss_State.Skill_2Exit;
        }

        public void SetAnim(Map_2_Boss_State state)
        {
            SetAnim(BossStateOffset + (int)state);
        }

        /// <summary>
        /// The wait completes the boss state that was played, whichever kind of int set it.
        /// </summary>
        protected override void WaitStateComplete(int tempState)
        {
            base.WaitStateComplete(curState);
        }

        protected override void ChangeAnimState(int state)
        {
            bossState = ToBossState(state);
            animStateHash = StateDic[BossStateOffset + (int)bossState];
            animator.Play(animStateHash, 0, 0);
        }

        private static Map_2_Boss_State ToBossState(int state)
        {
            return state >= BossStateOffset ? (Map_2_Boss_State)(state - BossStateOffset) : ToBossState((EnemyState)state);
        }
    }
}
