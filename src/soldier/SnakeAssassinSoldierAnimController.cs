/*
 * Animation controller for the snake assassin soldier. SetStateDic uses the same state-to-hash
 * table as SoldierAnimController and also registers Skill as a lock state.
 */
using System.Collections.Generic;

using cfg;

using game;
using game.manager;

using UnityEngine;

namespace soldier
{
    public class SnakeAssassinSoldierAnimController : SoldierAnimController
    {
        public SnakeAssassinSoldierAnimController(BaseSoldier soldier) : base(soldier)
        {
        }

        protected override void SetStateDic()
        {
            // Several states share one clip: the four walking states play the walk hash, and
            // Freeze and GameOver reuse the idle hash.
            animStateHashDic = new Dictionary<SoldierState, int>
            {
                {SoldierState.Idle,AnimaHash.state_Idle},
                {SoldierState.Melee_Atk,AnimaHash.state_MeleeAtk},
                {SoldierState.WalkToTarget,AnimaHash.state_Walk},
                {SoldierState.WalkToEnemy,AnimaHash.state_Walk},
                {SoldierState.Skill,AnimaHash.state_Skill},
                {SoldierState.ForceWalkToTarget,AnimaHash.state_Walk},
                {SoldierState.Walk,AnimaHash.state_Walk},
                {SoldierState.Dead,AnimaHash.state_Dead},
                {SoldierState.Freeze,AnimaHash.state_Idle},
                {SoldierState.GameOver,AnimaHash.state_Idle},
            };
            CurState = SoldierState.Idle;
            // Lock states are registered as int values. Compared with the base list, Skill joins
            // Melee_Atk, GameOver, Dead, ForceWalkToTarget and Freeze.
            AddLockState((int)SoldierState.Melee_Atk);
            AddLockState((int)SoldierState.Skill);
            AddLockState((int)SoldierState.GameOver);
            AddLockState((int)SoldierState.Dead);
            AddLockState((int)SoldierState.ForceWalkToTarget);
            AddLockState((int)SoldierState.Freeze);
        }
    }
}
