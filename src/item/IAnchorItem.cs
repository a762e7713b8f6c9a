/*
 * Contract for an item with a Vector2Int size and two anchor positions, refreshed through
 * UpdateAnchorPosition.
 */
using UnityEngine;

namespace item
{
    public interface IAnchorItem
    {
        Vector2Int ItemSize { get; }
        // 左上角坐标
        Vector3 LeftUp { get; }
        // 底部中心
        Vector3 BottomCenter { get; }

        public void UpdateAnchorPosition();
    }
}
