using System.Collections.Generic;
using game;
using game.Other;

namespace Enemy
{
    /// <summary>
    /// Animator component of an enemy: EnemyState values are the int states, StateDic maps them
    /// to animator hashes.
    /// </summary>
    public class EnemyAnimController : BaseAnimController
    {
        /// <summary>
        /// int state to animator state hash.
        /// </summary>
        protected Dictionary<int, int> StateDic { get; set; }

        /// <summary>
        /// Hash of the animator state last played.
        /// </summary>
        protected int animStateHash;

        public virtual EnemyState CurState { get; set; }

        protected override int curState => (int)CurState;

        public EnemyAnimController(BaseEnemy enemy) : base(enemy, enemy)
        {
        }

        protected override void SetStateDic()
        {
            ResetAnimDic();
            LockStateInit();
        }

        protected virtual void ResetAnimDic()
        {
            StateDic = new Dictionary<int, int>()
            {
                { (int)EnemyState.Idle, AnimaHash.state_Idle },
                { (int)EnemyState.Walk, AnimaHash.state_Walk },
                { (int)EnemyState.Melee_Atk, AnimaHash.state_MeleeAtk },
                { (int)EnemyState.Ranged_Atk, AnimaHash.state_RangedAtk },
                { (int)EnemyState.Skill, AnimaHash.state_Skill },
                { (int)EnemyState.Dead, AnimaHash.state_Dead },
            };
        }

        /// <summary>
        /// Attacks, skill and death play to their end unless ForceChangeState lets a state in.
        /// </summary>
        protected virtual void LockStateInit()
        {
            AddLockState((int)EnemyState.Melee_Atk);
            AddLockState((int)EnemyState.Ranged_Atk);
            AddLockState((int)EnemyState.Skill);
            AddLockState((int)EnemyState.Dead);
        }

        /// <summary>
        /// Nothing replaces Dead; Dead breaks any other lock.
        /// </summary>
        protected override bool ForceChangeState(int newState)
        {
            if (CurState == EnemyState.Dead)
                return false;
            return newState == (int)EnemyState.Dead;
        }

        public void SetAnim(EnemyState state)
        {
            SetAnim((int)state);
        }

        /// <summary>
        /// Scales the animator's playback speed.
        /// </summary>
        public void AnimatorSpeed(float speed)
        {
            animator.speed = speed;
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (EnemyState)state;
            animStateHash = StateDic[state];
            animator.Play(animStateHash, 0, 0);
        }
    }
}
