using System.Collections.Generic;
using hero;

namespace game.Other
{
    /// <summary>
    /// Animator component of a hero: HeroState values are the int states, StateDic maps them to
    /// animator hashes.
    /// </summary>
    public class HeroAnimController : BaseAnimController
    {
        /// <summary>
        /// int state to animator state hash.
        /// </summary>
        protected Dictionary<int, int> StateDic { get; set; }

        /// <summary>
        /// Hash of the animator state last played.
        /// </summary>
        protected int animState;

        public virtual HeroState CurState { get; set; }

        protected override int curState => (int)CurState;

        public HeroAnimController(BaseHero hero) : base(hero, hero)
        {
        }

        protected override void SetStateDic()
        {
            StateDic = new Dictionary<int, int>
            {
                { (int)HeroState.Idle, AnimaHash.state_Idle },
                { (int)HeroState.Ranged_Atk, AnimaHash.state_RangedAtk },
                { (int)HeroState.Skill_1, AnimaHash.state_Skill_1 },
                { (int)HeroState.Skill_2, AnimaHash.state_Skill_2 },
                { (int)HeroState.Skill_3, AnimaHash.state_Skill_3 },
                { (int)HeroState.TeleOut, AnimaHash.state_TeleOut },
                { (int)HeroState.TeleIn, AnimaHash.state_TeleIn },
                { (int)HeroState.Born, AnimaHash.state_Born },
            };
            LockStateInit();
        }

        /// <summary>
        /// Skills, teleports and spawn are locked and forced, so they take over from whatever is
        /// playing and play to their end; idle and attack are neither.
        /// </summary>
        protected virtual void LockStateInit()
        {
            AddLockState((int)HeroState.Skill_1);
            AddLockState((int)HeroState.Skill_2);
            AddLockState((int)HeroState.Skill_3);
            AddLockState((int)HeroState.TeleOut);
            AddLockState((int)HeroState.TeleIn);
            AddLockState((int)HeroState.Born);

            AddForceChangeState((int)HeroState.Skill_1);
            AddForceChangeState((int)HeroState.Skill_2);
            AddForceChangeState((int)HeroState.Skill_3);
            AddForceChangeState((int)HeroState.TeleOut);
            AddForceChangeState((int)HeroState.TeleIn);
            AddForceChangeState((int)HeroState.Born);
        }

        public virtual void SetAnim(HeroState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (HeroState)state;
            animState = StateDic[state];
            animator.Play(animState, 0, 0);
        }
    }
}
