using System.Collections.Generic;
using game;

namespace tower
{
    /// <summary>
    /// Animator of a barracks tower (Base_Soldier_Tower): it never attacks itself, so besides its
    /// Skill clip (a soldier coming out) and Destroy it only shows idle, the Attack state included.
    /// </summary>
    public class Soldier_Tower_AnimController : TowerAnimController
    {
        public Soldier_Tower_AnimController(BaseTower tower) : base(tower)
        {
        }

        protected override void ResetAnimDic()
        {
            animStateHashDic = new Dictionary<TowerState, int>()
            {
                {
                    TowerState.Idle, AnimaHash.state_Idle
                },
                {
                    TowerState.Skill, AnimaHash.state_Skill
                },
                {
                    TowerState.Destroy, AnimaHash.state_Destroy
                }
            };
        }

        protected override void ChangeAnimState(int state)
        {
            CurState = (TowerState)state;
            switch (CurState)
            {
                case TowerState.Skill:
                case TowerState.Destroy:
                    animState = CurState;
                    break;

                default:
                    animState = TowerState.Idle;
                    break;
            }
            animator.Play(animStateHashDic[animState], 0, 0);
        }
    }
}
