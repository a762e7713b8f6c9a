/*
 * Animation controller for the second form of the Placia boss, with its own state enum.
 * CurBossState holds the boss state, and CurState maps it to and from EnemyState. StateDic is
 * rebuilt from the enum names. ChangeAnimState saves the previous state and replays the new one
 * from the start. ForceChangeState admits only Dizzy or Dead while the boss is not dead.
 */
using game.Other;
using UnityEngine;
using System.Collections.Generic;
using Enemy;
using static Enemy.BaseEnemy;

namespace other
{
    public class Map_5_Placia_Form_2_EnemyAnimController : EnemyAnimController
    {
        public Map_5_Placia_Form_2_State CurBossState { get; private set; }

        public Map_5_Placia_Form_2_State previousBossState;

        protected override int curState => (int)CurBossState;

        public override EnemyState CurState { get => BossToEnemyState(CurBossState); set => CurBossState = EnemyToBossState(value); }

        private Dictionary<Map_5_Placia_Form_2_State, int> animStateHashDic;

        /// <summary>
        /// Only the Skill_1 and Skill_3 Loop and Trigger phases report as Skill. Walk, Melee_Atk
        /// and Dead map directly, and anything else reports as Idle.
        /// </summary>
        private EnemyState BossToEnemyState(Map_5_Placia_Form_2_State state)
        {
            switch (state)
            {
                case Map_5_Placia_Form_2_State.Skill_1_Loop: return EnemyState.Skill;
                case Map_5_Placia_Form_2_State.Skill_1_Trigger: return EnemyState.Skill;
                case Map_5_Placia_Form_2_State.Skill_3_Loop: return EnemyState.Skill;
                case Map_5_Placia_Form_2_State.Skill_3_Trigger: return EnemyState.Skill;
                case Map_5_Placia_Form_2_State.Dead: return EnemyState.Dead;
                case Map_5_Placia_Form_2_State.Walk:
                    return EnemyState.Walk;
                case Map_5_Placia_Form_2_State.Melee_Atk:
                    return EnemyState.Melee_Atk;
                default:
                    return EnemyState.Idle;
            }
        }

        /// <summary>
        /// Only Walk and Dead map back. Skill, Melee_Atk and the rest become Idle.
        /// </summary>
        private Map_5_Placia_Form_2_State EnemyToBossState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Walk: return Map_5_Placia_Form_2_State.Walk;
                case EnemyState.Dead: return Map_5_Placia_Form_2_State.Dead;
                default:
                    return Map_5_Placia_Form_2_State.Idle;
            }
        }

        public Map_5_Placia_Form_2_EnemyAnimController(BaseEnemy enemy) : base(enemy)
        {

        }

        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            // Animator state names must match the enum member names exactly, since each key is the
            // hash of its ToString() text.
            foreach (Map_5_Placia_Form_2_State value in System.Enum.GetValues(typeof(Map_5_Placia_Form_2_State)))
            {
                StateDic.Add((int)value, Animator.StringToHash(value.ToString()));
            }
            CurBossState = Map_5_Placia_Form_2_State.Idle;
        }

        /// <summary>
        /// Unlike the first form, Melee_Atk is not locked here. Only the Skill_1 and Skill_3 phases
        /// and Dying are locked.
        /// </summary>
        protected override void LockStateInit()
        {
            AddLockState((int)Map_5_Placia_Form_2_State.Skill_1_Loop);
            AddLockState((int)Map_5_Placia_Form_2_State.Skill_1_Trigger);
            AddLockState((int)Map_5_Placia_Form_2_State.Skill_3_Loop);
            AddLockState((int)Map_5_Placia_Form_2_State.Skill_3_Trigger);
            AddLockState((int)Map_5_Placia_Form_2_State.Dying);
        }

        /// <summary>
        /// Returns false for every request once dead. Otherwise it returns true only for Dizzy or
        /// Dead.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            if (CurBossState == Map_5_Placia_Form_2_State.Dead)
                return false;

            Map_5_Placia_Form_2_State newBossState = (Map_5_Placia_Form_2_State)newState;
            if (newBossState == Map_5_Placia_Form_2_State.Dizzy || newBossState == Map_5_Placia_Form_2_State.Dead)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prepares a pooled boss for reuse by clearing the self lock and returning to Idle.
        /// </summary>
        public override void OnPushGo()
        {
            base.selfStateLock = false;
            CurBossState = Map_5_Placia_Form_2_State.Idle;
            CurState = EnemyState.Idle;
        }

        public void SetAnim(Map_5_Placia_Form_2_State state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            // Saved before the overwrite, so previousBossState reflects the state this change
            // leaves.
            previousBossState = CurBossState;

            CurBossState = (Map_5_Placia_Form_2_State)state;
            // A value outside the enum has no StateDic entry and throws. Play at time 0 restarts
            // the clip.
            animStateHash = StateDic[state];
            animator.Play(animStateHash, 0, 0);
        }
    }
}
