using System;
using System.Collections.Generic;

namespace data
{
    /// <summary>
    /// The map data of a level; a wave's PathData.pathID indexes PathPointDatas.
    /// </summary>
    [Serializable]
    public class TileMapData
    {
        public List<PathPointData> PathPointDatas = new List<PathPointData>();
    }
}
