/*
 * Maps the weapon states to animator state hashes and plays the idle or attack clip that matches
 * the weapon's current level. StateDic builds the lookup and starts in Idle. SetLevel stores the
 * level and also writes it to the animator's Level parameter. ChangeAnimState then uses that level
 * to pick one of three clips.
 */
using System.Collections.Generic;
using hero;

namespace other
{
    public class Asuka_Weapon_AnimController : SM_Animator
    {
        public HeroState CurState { get; private set; }
        protected Dictionary<HeroState, int> AnimStateDic { get; set; }
        
        public int level { get; private set; }

        /// <summary>
        /// Level-indexed attack states. Once ResetAnimDic has filled it, index 0, 1 or 2 selects
        /// Attack_1, Attack_2 or Attack_3.
        /// </summary>
        HeroState[] attack_Hash = new HeroState[3];

        HeroState[] idle_Hash = new HeroState[3];
        
        static readonly int Level = UnityEngine.Animator.StringToHash("Level");

        public Asuka_Weapon_AnimController(Hero_Asuka_Weapon mono) : base(mono)
        {
        }

        private void ResetAnimDic()
        {
            idle_Hash = new HeroState[] { HeroState.Idle_1, HeroState.Idle_2, HeroState.Idle_3 };
            attack_Hash = new HeroState[] { HeroState.Attack_1, HeroState.Attack_2, HeroState.Attack_3 };
        }
        
        /// <summary>
        /// level must stay within 0 to 2, because ChangeAnimState uses it to index the three-entry
        /// state arrays.
        /// </summary>
        public void SetLevel(int level)
        {
            this.level = level;
            animator.SetInteger(Level,level);
        }

        protected override void StateDic()
        {
            AnimStateDic = new Dictionary<HeroState, int>()
            {
                {HeroState.Idle_1, game.AnimaHash.state_Idle_1},
                {HeroState.Idle_2, game.AnimaHash.state_Idle_2},
                {HeroState.Idle_3, game.AnimaHash.state_Idle_3},
                {HeroState.Attack_1, game.AnimaHash.state_Attack_1},
                {HeroState.Attack_2, game.AnimaHash.state_Attack_2},
                {HeroState.Attack_3, game.AnimaHash.state_Attack_3}
            };
            AddLockState((int)HeroState.Attack_1);
            AddLockState((int)HeroState.Attack_2);
            AddLockState((int)HeroState.Attack_3);
            AddLockState((int)HeroState.Ranged_Atk);
            
            ResetAnimDic();

            CurState = HeroState.Idle;
            curState = (int)CurState;
        }

        public void SetAnim(HeroState state)
        {
            SetAnim((int)state);
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (HeroState)state;
            // Only Idle and Ranged_Atk play a clip here; any other state only updates CurState.
            // Example: level 2 with Ranged_Atk plays the Attack_3 hash from time 0 on layer 0.
            switch (CurState)
            {
                case HeroState.Idle:
                    animator.Play(AnimStateDic[idle_Hash[level]],0,0);
                    break;
                case HeroState.Ranged_Atk:
                    animator.Play(AnimStateDic[attack_Hash[level]],0,0);
                    break;
            }
        }
    }
}
