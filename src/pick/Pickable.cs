using item;
using other;
using UnityEngine;

namespace pick
{
    /// <summary>
    /// What lets a scene object be carried by the player and stand on a PickableKeeper. Picked up,
    /// the object leaves the map (it is carried as the icon on the player's box); put down, it
    /// stands on its keeper's put point. Its owner (an IPickable) hears both through PickUp and
    /// PutDown.
    /// </summary>
    public class Pickable
    {
        public ASGo go { get; }

        /// <summary>
        /// The owner told of each pick up and put down; may be null.
        /// </summary>
        protected readonly IPickable iPickable;

        /// <summary>
        /// The keeper it stands on, null while carried or not placed yet.
        /// </summary>
        public PickableKeeper pickableKeeper { get; private set; }

        /// <summary>
        /// True from a pick up until the next put down: carried by the player (or taken off the
        /// map).
        /// </summary>
        public bool isOnPick { get; private set; }

        private bool canPick = true;

        public virtual PickableType pickableType => PickableType.UnPickable;

        /// <summary>
        /// Shown on the player's box while carried; null keeps the box's own sprite.
        /// </summary>
        public virtual Sprite pickIcon => null;

        /// <summary>
        /// Whether a pick up takes it out of sight; a carried thing is shown only as the box's
        /// icon.
        /// </summary>
        protected virtual bool hideOnPickUp => true;

        /// <summary>
        /// Where the player reaches for it.
        /// </summary>
        public Vector3 BottomCenter => go.FeetPos;

        public Pickable(ASGo go, IPickable iPickable)
        {
            this.go = go;
            this.iPickable = iPickable;
        }

        public void CanPick(bool canPick)
        {
            this.canPick = canPick;
        }

        /// <summary>
        /// Not while already carried, nor from a locked keeper.
        /// </summary>
        public virtual bool IsCanPickUp()
        {
            return canPick && !isOnPick && (pickableKeeper == null || !pickableKeeper.isLock);
        }

        /// <summary>
        /// Leaves its keeper at once and goes out of sight (to the pool position, see
        /// hideOnPickUp), without the keeper's or the player's animation.
        /// </summary>
        public void ImmediatePickUp()
        {
            if (pickableKeeper != null)
            {
                PickableKeeper keeper = pickableKeeper;
                pickableKeeper = null;
                keeper.ReleasePickable(this);
            }

            isOnPick = true;
            if (hideOnPickUp)
            {
                go.transform.position = ObjPool.poolPos;
            }

            iPickable?.PickUp();
            OnPickUp();
        }

        /// <summary>After the pickable left its keeper for the player's hands.</summary>
        protected virtual void OnPickUp()
        {
        }

        /// <summary>After the pickable was put on keeper.</summary>
        protected virtual void OnPutDown(PickableKeeper keeper)
        {
        }

        /// <summary>
        /// Stands on the keeper's put point at once, leaving the keeper it stood on before. A
        /// pickable already on that keeper is pushed off it; the caller takes it (the player swaps
        /// what he holds for it).
        /// </summary>
        public void ImmediatePutDown(PickableKeeper keeper)
        {
            if (pickableKeeper != null && pickableKeeper != keeper)
            {
                pickableKeeper.ReleasePickable(this);
            }

            pickableKeeper = keeper;
            isOnPick = false;
            go.transform.position = keeper.PutPosition;
            keeper.KeepPickable(this);
            iPickable?.PutDown();
            OnPutDown(keeper);
        }
    }
}
