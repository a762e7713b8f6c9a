using System.Collections.Generic;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Animator of Blackhair, the map 5 knight boss. His int states are Map_5_Blackhari_State
    /// values, each playing the animator state of the same name. His entrance, his two swings,
    /// the shield cast, the end of his tower skill and his death play to their end, so the walk
    /// and idle his update sets every frame wait for them; a stun (Dizzy) or death cuts in, and
    /// nothing replaces Dead.
    /// </summary>
    public class Map_5_Blackhair_EnemyAnimController : EnemyAnimController
    {
        public Map_5_Blackhari_State blackhairCurState { get; private set; }

        protected override int curState => (int)blackhairCurState;

        /// <summary>
        /// Reads his state as the shared EnemyState (the swings as Melee_Atk, the skill stages as
        /// Skill); writing keeps only Walk and Dead, the rest becomes Idle.
        /// </summary>
        public override EnemyState CurState
        {
            get => BossToEnemyState(blackhairCurState);
            set => blackhairCurState = EnemyToBossState(value);
        }

        public Map_5_Blackhair_EnemyAnimController(BaseEnemy enemy) : base(enemy)
        {
        }

        private static EnemyState BossToEnemyState(Map_5_Blackhari_State state)
        {
            switch (state)
            {
                case Map_5_Blackhari_State.Walk:
                    return EnemyState.Walk;
                case Map_5_Blackhari_State.Dizzy:
                    return EnemyState.Dizzy;
                case Map_5_Blackhari_State.Melee_Atk_1:
                case Map_5_Blackhari_State.Melee_Atk_2:
                    return EnemyState.Melee_Atk;
                case Map_5_Blackhari_State.BuffSkill:
                case Map_5_Blackhari_State.Skill_1_Trigger:
                case Map_5_Blackhari_State.Skill_1_Loop:
                case Map_5_Blackhari_State.Skill_2_Trigger:
                case Map_5_Blackhari_State.Skill_2_Loop:
                case Map_5_Blackhari_State.Skill_2_Exit:
                    return EnemyState.Skill;
                case Map_5_Blackhari_State.Dead:
                    return EnemyState.Dead;
                default:
                    return EnemyState.Idle;
            }
        }

        private static Map_5_Blackhari_State EnemyToBossState(EnemyState state)
        {
            switch (state)
            {
                case EnemyState.Walk:
                    return Map_5_Blackhari_State.Walk;
                case EnemyState.Dead:
                    return Map_5_Blackhari_State.Dead;
                default:
                    return Map_5_Blackhari_State.Idle;
            }
        }

        /// <summary>
        /// Animator states are named like the enum values. He starts in Idle, so the Idle the
        /// base sets when he is popped plays Enter (value 0), his entrance.
        /// </summary>
        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            foreach (Map_5_Blackhari_State value in System.Enum.GetValues(typeof(Map_5_Blackhari_State)))
            {
                StateDic.Add((int)value, Animator.StringToHash(value.ToString()));
            }
            blackhairCurState = Map_5_Blackhari_State.Idle;
        }

        protected override void LockStateInit()
        {
            AddLockState((int)Map_5_Blackhari_State.Enter);
            AddLockState((int)Map_5_Blackhari_State.Melee_Atk_1);
            AddLockState((int)Map_5_Blackhari_State.Melee_Atk_2);
            AddLockState((int)Map_5_Blackhari_State.BuffSkill);
            AddLockState((int)Map_5_Blackhari_State.Skill_2_Exit);
            AddLockState((int)Map_5_Blackhari_State.Dead);
        }

        /// <summary>
        /// Only Dizzy or Dead may break a locked state, and nothing may replace Dead.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            if (blackhairCurState == Map_5_Blackhari_State.Dead)
                return false;
            Map_5_Blackhari_State newBossState = (Map_5_Blackhari_State)newState;
            return newBossState == Map_5_Blackhari_State.Dizzy || newBossState == Map_5_Blackhari_State.Dead;
        }

        public override void OnPushGo()
        {
            base.OnPushGo();
            blackhairCurState = Map_5_Blackhari_State.Idle;
        }

        public void SetAnim(Map_5_Blackhari_State state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            blackhairCurState = (Map_5_Blackhari_State)state;
            animStateHash = StateDic[state];
            animator.Play(animStateHash, 0, 0);
        }
    }
}
