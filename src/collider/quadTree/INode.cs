/*
 * Contract for a quadtree node bound to a Rect: it accepts colliders through InsertObjData,
 * exposes Inside and OutSide per collider, and can draw its bounds.
 */
using UnityEngine;

namespace collider.quadTree
{
    public interface INode
    {
        Rect rect { get; set; }

        /// <summary>
        /// 将碰撞体插入当前节点
        /// </summary>
        /// <param name="baseCollider"></param>
        void InsertObjData(BaseCollider baseCollider);

        void Inside(BaseCollider baseCollider);
        void OutSide(BaseCollider baseCollider);

        void DrawBound();
    }
}
