/*
 * Serializable path data: each level holds a list of paths, and each path is an id with its list
 * of 2D points.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SaveRes
{
    /// <summary>
    /// 离散点的实现
    /// </summary>

    [System.Serializable]
    public class LevelPathData
    {
        public int level;
        public List<PathData> PathDatas;

        /// <summary>
        /// Starts with an empty list so paths can be added before any data is loaded.
        /// </summary>
        public LevelPathData()
        {
            PathDatas = new List<PathData>();
        }
    }

    [System.Serializable]
    public class PathData
    {
        public int id;
        public List<Vector2> pathList;
    }
}
