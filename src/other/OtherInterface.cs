/*
 * Interfaces for pooled objects, registration and scene clicks: IPoolObj pairs an isInPool flag
 * with get, release, pop, push and destroy hooks, and IRegister pairs OnRegister with OnClear.
 */
using UnityEngine;

namespace other
{
    /// <summary>
    /// 对象池物体接口
    /// </summary>
    public interface IPoolObj
    {
        bool isInPool { get; set; }

        GameObject GetObj();
        void ReleaseObj();
        void OnPopObj();
        void OnPushObj();
        void DestroyObj();
    }

    /// <summary>
    /// 注册接口
    /// </summary>
    public interface IRegister
    {
        void OnRegister();
        void OnClear();
    }

    /// <summary>
    /// 场景可点击接口
    /// </summary>
    public interface SceneClickable
    {
        void SceneClick();
    }
}
