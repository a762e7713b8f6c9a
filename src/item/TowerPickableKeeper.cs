using System.Collections.Generic;
using game;
using game.Other;
using other;
using pick;
using UnityEngine;

namespace item
{
    /// <summary>
    /// A tower place. It takes the player's towers and the hero, shows its state by its animator
    /// (PickableKeeperState: Idle while empty, Blank while something stands on it or it is off,
    /// Blank_Idle while it is where the carried tower will land, PutDown and PickUp as things
    /// come and go), and can be switched off for a whole level's stretch (disable).
    /// </summary>
    public class TowerPickableKeeper : PickableKeeper
    {
        /// <summary>
        /// Every tower place of the scene, added in Awake and removed in OnDestroy.
        /// </summary>
        public static List<TowerPickableKeeper> AllPickableKeepers = new List<TowerPickableKeeper>();

        public static void EnableAllPickableKeeper()
        {
            foreach (var keeper in AllPickableKeepers)
            {
                keeper.SetDisable(false);
            }
        }

        public static void DisableAllPickableKeeper()
        {
            foreach (var keeper in AllPickableKeepers)
            {
                keeper.SetDisable(true);
            }
        }

        public static void RemoveSelectAllPickableKeeper()
        {
            foreach (var keeper in AllPickableKeepers)
            {
                keeper.Select(false);
            }
        }

        private Animator animator;

        public PickableKeeperState curState { get; private set; }

        /// <summary>
        /// An off place takes nothing, and enemies and skills that look for towers pass it by.
        /// </summary>
        public bool disable { get; private set; }

        /// <summary>
        /// Keeps the hero from moving here (a place about to be struck).
        /// </summary>
        private bool heroLock;

        public bool HadTower => pickable != null && pickable.pickableType == PickableType.Tower;

        /// <summary>
        /// Only towers are thrown on tower places.
        /// </summary>
        public override bool PlayerCanPut => base.PlayerCanPut && !disable &&
                                             Mono_Singleton<MarkPoint>.Instance.PlayerPickType == PickableType.Tower;

        /// <summary>
        /// The hero moves only to an empty place that is on and shown.
        /// </summary>
        public bool HeroCanPut => !disable && !heroLock && !isLock && pickable == null && IsActive;

        protected override void Awake()
        {
            base.Awake();
            animator = GetComponent<Animator>();
            AllPickableKeepers.Add(this);
            ChangeState(PickableKeeperState.Idle);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            AllPickableKeepers.Remove(this);
        }

        /// <summary>
        /// Idle only while the place is empty and takes things; otherwise no icon.
        /// </summary>
        private PickableKeeperState RestState =>
            disable || isLock || pickable != null ? PickableKeeperState.Blank : PickableKeeperState.Idle;

        public void ChangeState(PickableKeeperState state)
        {
            curState = state;
            if (animator != null)
            {
                animator.Play(Animator.StringToHash(state.ToString()), 0, 0);
            }
        }

        public void SetDisable(bool disable)
        {
            this.disable = disable;
            ChangeState(RestState);
        }

        /// <summary>
        /// A locked place shows no icon; unlocked it shows its state again.
        /// </summary>
        public override void LockKeeper(bool isLock)
        {
            base.LockKeeper(isLock);
            ChangeState(RestState);
        }

        /// <summary>
        /// Locks the place and leaves its look as it is (for a place about to be hidden).
        /// </summary>
        public void LockKeeperWithOutAnim()
        {
            isLock = true;
        }

        public void LockHeroPutKeeper(bool isLock)
        {
            heroLock = isLock;
        }

        public override void Select(bool isSelect)
        {
            if (disable) return;
            if (isSelect)
            {
                ChangeState(PickableKeeperState.Blank_Idle);
                return;
            }

            ChangeState(RestState);
        }

        protected override void OnKeep(Pickable pickable)
        {
            ChangeState(PickableKeeperState.PutDown);
        }

        protected override void OnRelease(Pickable pickable)
        {
            ChangeState(PickableKeeperState.PickUp);
        }
    }
}
