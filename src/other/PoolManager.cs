using System.Collections.Generic;

namespace other
{
    /// <summary>
    /// Object pools by id. An id is usually the pooled type's name, the same string its poolId
    /// gives, so that ReleaseObj pushes into the pool Load popped from. The pooled objects live
    /// under this object, so they go with the scene it belongs to.
    /// </summary>
    public class PoolManager : Mono_Singleton<PoolManager>
    {
        private readonly Dictionary<string, ObjPool> poolDic = new Dictionary<string, ObjPool>();

        /// <summary>
        /// Returns a pushed object of this id, or a new copy of the prefab at resourcePath (a
        /// Resources path) when the pool is empty. The first pop of an id makes preload objects
        /// in advance.
        /// </summary>
        public T PopObj<T>(string id, string resourcePath, int preload = 0) where T : IPoolObj
        {
            return GetPool(id, resourcePath, preload).Pop<T>(resourcePath, false);
        }

        /// <summary>
        /// Like PopObj, but an object pushed during this frame is not handed out again until a
        /// later frame; a new one is made instead.
        /// </summary>
        public T PopCdObj<T>(string id, string resourcePath, int preload = 0) where T : IPoolObj
        {
            return GetPool(id, resourcePath, preload).Pop<T>(resourcePath, true);
        }

        /// <summary>
        /// An object that never came from the pool (placed in the scene) starts a pool of its id
        /// here.
        /// </summary>
        public void PushObj(string id, IPoolObj obj)
        {
            if (!poolDic.TryGetValue(id, out ObjPool pool))
            {
                pool = new ObjPool(transform);
                poolDic.Add(id, pool);
            }

            pool.Push(obj);
        }

        private ObjPool GetPool(string id, string resourcePath, int preload)
        {
            if (!poolDic.TryGetValue(id, out ObjPool pool))
            {
                pool = new ObjPool(transform);
                poolDic.Add(id, pool);
                pool.Preload(resourcePath, preload);
            }

            return pool;
        }
    }
}
