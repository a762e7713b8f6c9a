using UnityEngine;

namespace collider
{
    /// <summary>
    /// 碰撞体基类: a collider that the quad tree's nodes (INode) take in and hand over.
    /// </summary>
    public class BaseCollider : MonoBehaviour
    {
    }
}
