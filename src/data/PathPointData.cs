using System;
using System.Collections.Generic;
using UnityEngine;

namespace data
{
    /// <summary>
    /// One enemy path of a level: its name (Path_0, Path_1 ...), its points in world space from
    /// the start to the core, and where its wave flag stands.
    /// </summary>
    [Serializable]
    public class PathPointData
    {
        public string pathName;
        public List<Vector3> pointList = new List<Vector3>();
        public Vector3 FlagPoint;
    }
}
