using other;
using pick;
using UnityEngine;

namespace item
{
    /// <summary>
    /// A place on the map a pickable can stand on: the player throws what he carries onto it and
    /// picks it up from it. A pickable stands on the put point, the child "PutPos".
    /// </summary>
    public class PickableKeeper : SceneGo
    {
        /// <summary>
        /// What stands here now, or null.
        /// </summary>
        public Pickable pickable { get; private set; }

        public Transform putPos { get; private set; }

        public Vector3 PutPosition => putPos.position;

        /// <summary>
        /// A locked keeper takes nothing and lets nothing be picked from it.
        /// </summary>
        public bool isLock { get; protected set; }

        /// <summary>
        /// Whether the player may throw what he carries here: unlocked, and empty or holding
        /// something he can take in exchange.
        /// </summary>
        public virtual bool PlayerCanPut => !isLock && (pickable == null || pickable.IsCanPickUp());

        protected override void Awake()
        {
            base.Awake();
            putPos = transform.Find("PutPos");
        }

        public virtual void LockKeeper(bool isLock)
        {
            this.isLock = isLock;
        }

        /// <summary>
        /// Marks the keeper as where the carried thing will land (true), or takes the mark off.
        /// </summary>
        public virtual void Select(bool isSelect)
        {
        }

        /// <summary>
        /// Called by the pickable that comes to stand here. Whatever stood here is pushed off (the
        /// player who threw takes it in exchange).
        /// </summary>
        public void KeepPickable(Pickable pickable)
        {
            if (this.pickable != null && this.pickable != pickable)
            {
                OnRelease(this.pickable);
            }

            this.pickable = pickable;
            OnKeep(pickable);
        }

        /// <summary>
        /// Called by a pickable leaving; a pickable that no longer stands here changes nothing.
        /// </summary>
        public void ReleasePickable(Pickable pickable)
        {
            if (this.pickable != pickable) return;
            this.pickable = null;
            OnRelease(pickable);
        }

        protected virtual void OnKeep(Pickable pickable)
        {
        }

        protected virtual void OnRelease(Pickable pickable)
        {
        }
    }
}
