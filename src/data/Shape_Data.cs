using System;
using UnityEngine;

namespace data
{
    /// <summary>
    /// A grid item's shape: size.x columns by size.y rows, each cell filled or not. Row 0 is the
    /// top row. shape holds the rows one after another, top row first, so cell [i, j] is
    /// shape[j * size.x + i].
    /// </summary>
    [Serializable]
    public class Shape_Data
    {
        public Vector2Int size;
        public bool[] shape;

        /// <summary>
        /// Whether column i of row j is filled.
        /// </summary>
        public bool this[int i, int j] => shape[j * size.x + i];
    }
}
