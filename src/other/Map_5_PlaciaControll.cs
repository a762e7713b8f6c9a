using Enemy;
using item;
using tower;
using UnityEngine;

namespace other
{
    /// <summary>
    /// One of the holds Placia's first form puts on tower places with her skill 1. A held place is
    /// locked and its tower stands still. The holds of one cast form a ring (SetOtherControll
    /// names the next place of the ring). If the skill goes through (BossShadowSuccess) every
    /// tower moves on to the place its hold names, so the towers trade places; if the light
    /// breaks it first, or the boss dies (BossShadowFailed), the towers stay where they are. Either
    /// way the places and towers are free again and the hold goes back to the pool after its clip.
    /// States: Enter, then Loop while it holds, then Success or Failed.
    /// </summary>
    public class Map_5_PlaciaControll : MonoPoolObj, INormalPoolObj
    {
        private Animator animator;

        private TowerPickableKeeper keeper;
        private BaseTower tower;
        private Map_5_PlaciaControll otherControll;

        private Map_5_PlaciaControll_State curState;

        /// <summary>
        /// Between LockTower and the end of the hold.
        /// </summary>
        private bool isHolding;

        public static Map_5_PlaciaControll Load()
        {
            string path = "Prefab/Other/Items/Map_5_PlaciaControll";
            return Mono_Singleton<PoolManager>.Instance.PopObj<Map_5_PlaciaControll>("Map_5_PlaciaControll", path);
        }

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Holds keeper and the tower on it, if there is one, for boss.
        /// </summary>
        public void LockTower(Map_5_Placia_Form_1 boss, TowerPickableKeeper keeper)
        {
            this.keeper = keeper;
            isHolding = true;
            tower = keeper.HadTower ? keeper.pickable.go as BaseTower : null;
            transform.position = keeper.PutPosition;
            keeper.LockKeeper(true);
            if (tower != null)
            {
                tower.DisableCharacter(true);
            }
            ChangeState(Map_5_PlaciaControll_State.Enter, () =>
            {
                if (curState == Map_5_PlaciaControll_State.Enter)
                {
                    ChangeState(Map_5_PlaciaControll_State.Loop, null);
                }
            });
        }

        /// <summary>
        /// The place this hold's tower moves to when the skill goes through.
        /// </summary>
        public void SetOtherControll(Map_5_PlaciaControll otherControll)
        {
            this.otherControll = otherControll;
        }

        /// <summary>
        /// The skill went through: this hold's tower leaves its place now and, at the end of the
        /// frame (once every hold of the ring has taken its tower up), stands on the next place.
        /// </summary>
        public void BossShadowSuccess()
        {
            if (!isHolding)
            {
                return;
            }

            BaseTower movedTower = IsTowerStillHere() ? tower : null;
            TowerPickableKeeper targetKeeper = otherControll.keeper;
            if (movedTower != null)
            {
                movedTower.pickable.ImmediatePickUp();
            }
            Free();
            this.FrameEndExecute(() =>
            {
                if (movedTower != null)
                {
                    movedTower.pickable.ImmediatePutDown(targetKeeper);
                }
            });
            ChangeState(Map_5_PlaciaControll_State.Success, ReleaseObj);
        }

        /// <summary>
        /// The skill was broken: the tower stays and is free again.
        /// </summary>
        public void BossShadowFailed()
        {
            if (!isHolding)
            {
                return;
            }

            Free();
            ChangeState(Map_5_PlaciaControll_State.Failed, ReleaseObj);
        }

        private bool IsTowerStillHere()
        {
            return tower != null && keeper.pickable != null && keeper.pickable.go == tower;
        }

        private void Free()
        {
            keeper.LockKeeper(false);
            if (tower != null)
            {
                tower.DisableCharacter(false);
            }
            isHolding = false;
        }

        private void ChangeState(Map_5_PlaciaControll_State state, UnityEngine.Events.UnityAction complete)
        {
            curState = state;
            animator.PlayAnim(Animator.StringToHash(state.ToString()), complete);
        }

        #region PoolObj

        public override void OnPushObj()
        {
            isHolding = false;
            keeper = null;
            tower = null;
            otherControll = null;
        }

        #endregion
    }
}
