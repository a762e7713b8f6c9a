/*
 * Sets up the animation table for this soldier type by mapping each soldier state to an animator
 * state hash. It also starts in Idle and registers its lock states with the base controller.
 */
using System.Collections.Generic;
using soldier;

namespace plug
{
    public class MushTitanSoldierAnimController : SoldierAnimController
    {
        public MushTitanSoldierAnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            // All four walking states share the walk animation, and Freeze and GameOver reuse the
            // idle animation.
            animStateHashDic = new Dictionary<SoldierState, int>

                {
                    { SoldierState.Idle, game.AnimaHash.state_Idle },
                    { SoldierState.Melee_Atk, game.AnimaHash.state_MeleeAtk },
                    { SoldierState.Skill, game.AnimaHash.state_Skill },
                    { SoldierState.Skill_2, game.AnimaHash.state_Skill_2 },
                    { SoldierState.Trigger, game.AnimaHash.state_Trigger},
                    { SoldierState.WalkToTarget, game.AnimaHash.state_Walk },
                    { SoldierState.WalkToEnemy, game.AnimaHash.state_Walk},
                    { SoldierState.ForceWalkToTarget, game.AnimaHash.state_Walk},
                    { SoldierState.Walk, game.AnimaHash.state_Walk },
                    { SoldierState.Dead, game.AnimaHash.state_Dead },
                    { SoldierState.Freeze, game.AnimaHash.state_Idle},
                    { SoldierState.GameOver,game.AnimaHash.state_Idle},
                };
            CurState = SoldierState.Idle;
            // Seven AnimaState values are registered through AddLockState; how they are used is
            // decided by the base controller.
            AddLockState(game.AnimaState.Walk);
            AddLockState(game.AnimaState.Buff_Walk);
            AddLockState(game.AnimaState.Walk_2);
            AddLockState(game.AnimaState.Dead);
            AddLockState(game.AnimaState.BRun);
            AddLockState(game.AnimaState.BStand);
            AddLockState(game.AnimaState.BEnd);
        }
    }
}
