/*
 * Animation controller for the first form of the Placia boss. It keeps the detailed boss state in
 * CurBossState and exposes it to generic enemy code as an EnemyState through CurState, with a
 * mapping each way. ResetAnimDic hashes each boss state name into StateDic, and LockStateInit
 * locks the skill, melee and dying states. ChangeAnimState records the previous state and restarts
 * the animator on the new one.
 */
using game.Other;
using UnityEngine;
using System.Collections.Generic;
using Enemy;
using static Enemy.BaseEnemy;

namespace other
{
    public class Map_5_Placia_Form_1_EnemyAnimController : EnemyAnimController
    {
        public Map_5_Placia_Form_1_State CurBossState { get; private set; }

        public Map_5_Placia_Form_1_State previousBossState;

        /// <summary>
        /// Overrides the base int state with the raw boss enum value, the same key space StateDic
        /// uses.
        /// </summary>
        protected override int curState => (int)CurBossState;

        /// <summary>
        /// Reading collapses boss states to generic ones. Writing maps back only Walk and Dead, so
        /// setting Melee_Atk or Skill yields Idle and a round trip loses detail.
        /// </summary>
        public override EnemyState CurState { get => BossToEnemyState(CurBossState); set => CurBossState = EnemyToBossState(value); }

        private Dictionary<Map_5_Placia_Form_1_State, int> animStateHashDic;

        /// <summary>
        /// Skill_2 and every Skill_1 and Skill_3 phase report as Skill. Unlisted states such as
        /// Dizzy or Dying report as Idle.
        /// </summary>
        private EnemyState BossToEnemyState(Map_5_Placia_Form_1_State state)
        {
            switch (state)
            {
                case Map_5_Placia_Form_1_State.Skill_1_Enter: return EnemyState.Skill;
                case Map_5_Placia_Form_1_State.Skill_1_Loop: return EnemyState.Skill;
                case Map_5_Placia_Form_1_State.Skill_1_Trigger: return EnemyState.Skill;
                case Map_5_Placia_Form_1_State.Skill_2: return EnemyState.Skill;
                case Map_5_Placia_Form_1_State.Skill_3_Enter: return EnemyState.Skill;
                case Map_5_Placia_Form_1_State.Skill_3_Loop: return EnemyState.Skill;
                case Map_5_Placia_Form_1_State.Skill_3_Trigger: return EnemyState.Skill;
                case Map_5_Placia_Form_1_State.Dead: return EnemyState.Dead;
                case Map_5_Placia_Form_1_State.Walk:
                    return EnemyState.Walk;
                case Map_5_Placia_Form_1_State.Melee_Atk:
                    return EnemyState.Melee_Atk;
                default:
                    return EnemyState.Idle;
            }
        }

        private Map_5_Placia_Form_1_State EnemyToBossState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Walk: return Map_5_Placia_Form_1_State.Walk;
                case EnemyState.Dead: return Map_5_Placia_Form_1_State.Dead;
                default:
                    return Map_5_Placia_Form_1_State.Idle;
            }
        }

        public Map_5_Placia_Form_1_EnemyAnimController(BaseEnemy enemy) : base(enemy)
        {

        }

        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            // Animator state names must equal the enum member names, since each key is the hash of
            // value.ToString(). Dictionary.Add throws if two members share a value.
            foreach (Map_5_Placia_Form_1_State value in System.Enum.GetValues(typeof(Map_5_Placia_Form_1_State)))
            {
                StateDic.Add((int)value, Animator.StringToHash(value.ToString()));
            }
            CurBossState = Map_5_Placia_Form_1_State.Idle;
        }

        protected override void LockStateInit()
        {
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_2);
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_1_Enter);
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_1_Loop);
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_1_Trigger);
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_3_Trigger);
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_3_Enter);
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_3_Loop);
            AddLockState((int)Map_5_Placia_Form_1_State.Skill_3_Trigger);
            AddLockState((int)Map_5_Placia_Form_1_State.Melee_Atk);
            AddLockState((int)Map_5_Placia_Form_1_State.Dying);
        }

        /// <summary>
        /// Once dead, nothing is forced. Otherwise only Dizzy or Dead is forced: Skill_1_Loop to
        /// Dizzy gives true, and Skill_1_Loop to Walk gives false.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            if (CurBossState == Map_5_Placia_Form_1_State.Dead)
                return false;

            Map_5_Placia_Form_1_State newBossState = (Map_5_Placia_Form_1_State)newState;
            if (newBossState == Map_5_Placia_Form_1_State.Dizzy || newBossState == Map_5_Placia_Form_1_State.Dead)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets for a fresh use: the self lock is cleared and the state returns to Idle.
        /// </summary>
        public override void OnPushGo()
        {
            base.selfStateLock = false;
            CurBossState = Map_5_Placia_Form_1_State.Idle;
            CurState = EnemyState.Idle;
        }

        public void SetAnim(Map_5_Placia_Form_1_State state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            // The outgoing state is saved before the overwrite, so previousBossState holds the
            // state this change leaves.
            previousBossState = CurBossState;

            CurBossState = (Map_5_Placia_Form_1_State)state;
            // Throws if state is not a boss enum value, because StateDic holds only those keys.
            // Play at normalized time 0 restarts the clip even when the state is unchanged.
            animStateHash = StateDic[state];
            animator.Play(animStateHash, 0, 0);
        }
    }
}
