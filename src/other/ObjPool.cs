using System.Collections.Generic;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The objects of one pool id: the prefab new ones are made from and the pushed ones waiting
    /// to be popped again, oldest first. Every object of the pool lives under root until its own
    /// OnPopObj moves it elsewhere.
    /// </summary>
    public class ObjPool
    {
        /// <summary>
        /// Far outside every map. Pushed objects are parked here, and code that wants an object
        /// out of sight without pooling it moves it here too.
        /// </summary>
        public static readonly Vector3 poolPos = new Vector3(9999, 9999, 0);

        private readonly Transform root;
        private GameObject prefab;

        private readonly List<IPoolObj> objs = new List<IPoolObj>();

        /// <summary>
        /// Time.frameCount of each push, same index as objs.
        /// </summary>
        private readonly List<int> pushFrames = new List<int>();

        public ObjPool(Transform root)
        {
            this.root = root;
        }

        /// <summary>
        /// Makes count objects ahead of their first pop and keeps them in the pool. They have run
        /// Awake but get no OnPushObj, since they were never popped.
        /// </summary>
        public void Preload(string resourcePath, int count)
        {
            for (int i = 0; i < count; i++)
            {
                IPoolObj obj = Create<IPoolObj>(resourcePath);
                obj.isInPool = true;
                Park(obj);
                objs.Add(obj);
                // -1 is before any frame, so a preloaded object also passes the PopCd wait.
                pushFrames.Add(-1);
            }
        }

        /// <summary>
        /// Reuses the oldest pushed object, or makes a new one from the prefab when none is left.
        /// With waitCd set, objects pushed during the current frame are not reused yet, so code
        /// still finishing with a just-released object in this frame never gets it back as a new
        /// one.
        /// </summary>
        public T Pop<T>(string resourcePath, bool waitCd) where T : IPoolObj
        {
            int index = -1;
            for (int i = 0; i < objs.Count; i++)
            {
                if (!waitCd || pushFrames[i] < Time.frameCount)
                {
                    index = i;
                    break;
                }
            }

            T obj;
            if (index >= 0)
            {
                obj = (T) objs[index];
                objs.RemoveAt(index);
                pushFrames.RemoveAt(index);
                obj.isInPool = false;
                // Activated before OnPopObj, so OnEnable and the pop hook both find it live.
                obj.GetObj().SetActive(true);
            }
            else
            {
                // Instantiate runs Awake and OnEnable on the new copy.
                obj = Create<T>(resourcePath);
                obj.isInPool = false;
            }

            obj.OnPopObj();
            return obj;
        }

        /// <summary>
        /// OnPushObj runs while the object is still active and where it was; then it goes under the
        /// pool root, to poolPos, and is deactivated, which also stops its coroutines.
        /// </summary>
        public void Push(IPoolObj obj)
        {
            obj.isInPool = true;
            obj.OnPushObj();
            Park(obj);
            objs.Add(obj);
            pushFrames.Add(Time.frameCount);
        }

        private void Park(IPoolObj obj)
        {
            GameObject go = obj.GetObj();
            go.transform.SetParent(root);
            go.transform.position = poolPos;
            go.SetActive(false);
        }

        /// <summary>
        /// The prefab is loaded on the first object the pool has to make; a pool that only got
        /// pushes (objects placed in the scene) has none until then.
        /// </summary>
        private T Create<T>(string resourcePath)
        {
            if (prefab == null)
            {
                prefab = Resources.Load<GameObject>(resourcePath);
            }

            return Object.Instantiate(prefab, root).GetComponent<T>();
        }
    }
}
