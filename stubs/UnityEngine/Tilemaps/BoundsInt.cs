// Stand-in for Unity's BoundsInt (UnityEngine.CoreModule): a box of integer cells, as a tilemap's
// cellBounds gives it; allPositionsWithin walks x fastest, then y, then z.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct BoundsInt
    {
        [SerializeField] Vector3Int m_Position;
        [SerializeField] Vector3Int m_Size;

        public BoundsInt(Vector3Int position, Vector3Int size)
        {
            m_Position = position;
            m_Size = size;
        }

        public Vector3Int position
        {
            get => m_Position;
            set => m_Position = value;
        }

        public Vector3Int min => m_Position;
        public Vector3Int max => m_Position + m_Size;

        public IEnumerable<Vector3Int> allPositionsWithin => Positions(min, max);

        static IEnumerable<Vector3Int> Positions(Vector3Int lo, Vector3Int hi)
        {
            for (int z = lo.z; z < hi.z; z++)
                for (int y = lo.y; y < hi.y; y++)
                    for (int x = lo.x; x < hi.x; x++)
                        yield return new Vector3Int(x, y, z);
        }

        public override string ToString() => $"Position: {m_Position}, Size: {m_Size}";
    }
}
