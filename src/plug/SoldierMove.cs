/*
 * Lets a soldier move only when the base CanMove holds and it is in one of its four walking
 * states. SetMoveEnable exposes the base MoveEnable switch to other code.
 */
using soldier;
using UnityEngine;

namespace plug
{
    public class SoldierMove : BaseCharacterMoveable
    {
        public override bool CanMove
        {
            get
            {
                if (base.CanMove)
                {
                    // Every state not listed, such as Idle, attacking or Dead, blocks movement.
                    switch (this.soldier.soldierState)
                    {
                        case SoldierState.Walk:
                        case SoldierState.WalkToEnemy:
                        case SoldierState.WalkToTarget:
                        case SoldierState.ForceWalkToTarget:
                            return true;
                    }
                    return false;
                }
                return false;
            }
        }

        private BaseSoldier soldier { get; }
        public SoldierMove(MoveableParameter move, BaseSoldier go)
            : base(move, go)
        {
            this.soldier = go;

        }

        public void SetMoveEnable(bool enable)
        {
            MoveEnable(enable);
        }
    }
}
