/*
 * A base for pooled scene objects that return themselves to the PoolManager PushTime seconds after
 * each enable. When one is popped from the pool it is reparented under the game manager's
 * GameStuffs transform, and by default it is pooled under its runtime class name.
 */
using tool;
using UnityEngine;

namespace bullet
{
    public abstract class AutoPush : other.SceneGo, other.IColliderPoolObj
    {
        public float PushTime;
        
        protected virtual void OnEnable()
        {
            // The timer restarts on every enable, so each reuse from the pool gets a full
            // PushTime.
            Mono_Extend.DelayExecute(this,PushTime,ReleaseObj);
        }

        protected virtual void Push()
        {
            
        }
        
        /// <summary>
        /// Each subclass gets its own pool key unless it overrides this.
        /// </summary>
        public virtual string poolId => GetType().Name;

        public void ReleaseObj()
        {
            other.Mono_Singleton<other.PoolManager>.Instance.PushObj(poolId, this);
        }

        public virtual void OnPopObj()
        {
            transform.SetParent(other.Mono_Singleton<game.manager.GameManager>.Instance.GameStuffs);
        }

        public virtual void OnPushObj()
        {
            
        }

        public bool isInPool { get; set; }
        public GameObject GetObj()
        {
            return gameObject;
        }

        public void DestroyObj()
        {
            Destroy(gameObject);
        }
    }
}
