using System.Collections.Generic;
using UnityEngine;

namespace Enemy
{
    /// <summary>
    /// Animator of the map 4 bosses (the mushroom general and the wizard). The boss code works in
    /// EnemyState, so the int states stay EnemyState values; each one plays the boss clip of the
    /// boss's form: the _1 clip while it is normal, the _2 clip once it is crazy (isCrazy). The
    /// form is read when a state starts, so a boss turned crazy shows it from its next state on.
    /// </summary>
    public class Map_4_Boss_EnemyAnimController : EnemyAnimController
    {
        private readonly Map_4_Boss boss;

        /// <summary>
        /// The boss clip playing now.
        /// </summary>
        public Map_4_Boss_State bossState { get; private set; }

        public Map_4_Boss_EnemyAnimController(Map_4_Boss enemy) : base(enemy)
        {
            boss = enemy;
        }

        /// <summary>
        /// Every boss state names its animator state, so the hash is built from the name.
        /// </summary>
        protected override void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>();
            foreach (Map_4_Boss_State value in System.Enum.GetValues(typeof(Map_4_Boss_State)))
            {
                StateDic.Add((int)value, Animator.StringToHash(value.ToString()));
            }
            bossState = Map_4_Boss_State.Idle_1;
        }

        /// <summary>
        /// Attacks, skills, death, the stage change and the shout play to their end.
        /// </summary>
        protected override void LockStateInit()
        {
            base.LockStateInit();
            AddLockState((int)EnemyState.Transform);
            AddLockState((int)EnemyState.Trigger);
        }

        /// <summary>
        /// Plays a boss clip by its name: Idle, Walk, Dead, Skill and Attack take the form from
        /// the boss, Transform and Shout have one clip each.
        /// </summary>
        public void SetAnim(Map_4_Boss_State state)
        {
            SetAnim(BossToEnemyState(state));
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (EnemyState)state;
            bossState = EnemyToBossState(CurState);
            animStateHash = StateDic[(int)bossState];
            animator.Play(animStateHash, 0, 0);
        }

        public override void OnPushGo()
        {
            base.OnPushGo();
            CurState = EnemyState.Idle;
            bossState = Map_4_Boss_State.Idle_1;
        }

        private Map_4_Boss_State EnemyToBossState(EnemyState state)
        {
            bool crazy = boss.isCrazy;
            switch (state)
            {
                case EnemyState.Walk:
                case EnemyState.Walk_2:
                case EnemyState.Walk_3:
                case EnemyState.Buff_Walk:
                    return crazy ? Map_4_Boss_State.Walk_2 : Map_4_Boss_State.Walk_1;
                case EnemyState.Dead:
                    return crazy ? Map_4_Boss_State.Dead_2 : Map_4_Boss_State.Dead_1;
                case EnemyState.Skill:
                    return crazy ? Map_4_Boss_State.Skill_2 : Map_4_Boss_State.Skill_1;
                case EnemyState.Melee_Atk:
                case EnemyState.Ranged_Atk:
                    return crazy ? Map_4_Boss_State.Attack_2 : Map_4_Boss_State.Attack_1;
                case EnemyState.Transform:
                    return Map_4_Boss_State.Transform;
                case EnemyState.Trigger:
                    return Map_4_Boss_State.Shout;
                default:
                    return crazy ? Map_4_Boss_State.Idle_2 : Map_4_Boss_State.Idle_1;
            }
        }

        private static EnemyState BossToEnemyState(Map_4_Boss_State state)
        {
            switch (state)
            {
                case Map_4_Boss_State.Walk_1:
                case Map_4_Boss_State.Walk_2:
                    return EnemyState.Walk;
                case Map_4_Boss_State.Dead_1:
                case Map_4_Boss_State.Dead_2:
                    return EnemyState.Dead;
                case Map_4_Boss_State.Skill_1:
                case Map_4_Boss_State.Skill_2:
                    return EnemyState.Skill;
                case Map_4_Boss_State.Attack_1:
                case Map_4_Boss_State.Attack_2:
                    return EnemyState.Melee_Atk;
                case Map_4_Boss_State.Transform:
                    return EnemyState.Transform;
                case Map_4_Boss_State.Shout:
                    return EnemyState.Trigger;
                default:
                    return EnemyState.Idle;
            }
        }
    }
}
