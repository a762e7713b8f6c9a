/*
 * Soldier that uses the black cat animation controller, starts in the Appear state and can be
 * switched to a Transform state. When it goes back to the pool, it calls SpawnRuntimeIncrease on
 * the current hero if that hero is a Hero_BlackCat, unless it was removed through
 * DieWithOutDeadAnim. After an attack or transform animation it returns to Idle, and after Dead it
 * releases itself.
 */
using game.manager;

using Player;

using UnityEngine;

namespace soldier
{
    public class Soldier_Transform : BaseSoldier
    {
        /// <summary>
        /// Set by DieWithOutDeadAnim and reset on each pop.
        /// </summary>
        private bool isTransformClear;

        private Vector3 targetPos;

        protected override void SetAnimator()
        {
            animator = new BlackCatSoldierAnimController(this);
        }

        public override void OnPopObj()
        {
            base.OnPopObj();
            soldierState = SoldierState.Appear;
            isTransformClear = false;
        }

        public override void OnPushObj()
        {
            base.OnPushObj();
            // The as cast gives null for any other hero type, and ?. then skips the call.
            if (!isTransformClear)
            {
                (hero.BaseHero.Hero as hero.Hero_BlackCat)?.SpawnRuntimeIncrease();
            }
        }

        public override void DieWithOutDeadAnim()
        {
            base.DieWithOutDeadAnim();
            isTransformClear = true;
        }

        public void SoldierTransform()
        {
            soldierState = SoldierState.Transform;
        }

        public override void AnimatorStateComplete()
        {
            // Walk and every state not listed keep their current state.
            switch (soldierState)
            {
                case SoldierState.Dead:
                    {
                        ReleaseObj();
                        break;
                    }

                case SoldierState.Melee_Atk:
                case SoldierState.Ranged_Atk:
                case SoldierState.Transform:
                    {
                        soldierState = SoldierState.Idle;
                        break;
                    }

                case SoldierState.Walk:
                    break;

                default:
                    break;
            }
        }
    }
}
