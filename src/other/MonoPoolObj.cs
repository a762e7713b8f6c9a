using UnityEngine;

namespace other
{
    /// <summary>
    /// Base for plain pooled MonoBehaviours. The pool id is the runtime type name, so a subclass
    /// must be popped under its own class name for ReleaseObj to find its pool again.
    /// </summary>
    public abstract class MonoPoolObj : MonoBehaviour, IPoolObj
    {
        /// <summary>
        /// A subclass that declares its own Awake replaces this one, and OnAwake is then not
        /// called.
        /// </summary>
        private void Awake()
        {
            OnAwake();
        }

        protected virtual void OnAwake()
        {
        }

        public bool isInPool { get; set; }

        public GameObject GetObj()
        {
            return gameObject;
        }

        public void ReleaseObj()
        {
            Mono_Singleton<PoolManager>.Instance.PushObj(GetType().Name, this);
        }

        public virtual void OnPopObj()
        {
        }

        public virtual void OnPushObj()
        {
        }

        public void DestroyObj()
        {
            Destroy(gameObject);
        }
    }
}
