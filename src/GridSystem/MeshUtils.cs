using UnityEngine;

namespace GridSystem
{
    /// <summary>
    /// Builds a mesh of quads: four vertices, four uvs and two triangles a quad, quad i at
    /// vertices 4i to 4i + 3 and triangle entries 6i to 6i + 5.
    /// </summary>
    public static class MeshUtils
    {
        public static void CreateEmptyMeshArrays(int quadCount, out Vector3[] vertices, out Vector2[] uvs, out int[] triangles)
        {
            vertices = new Vector3[4 * quadCount];
            uvs = new Vector2[4 * quadCount];
            triangles = new int[6 * quadCount];
        }

        /// <summary>
        /// Quad index centred at pos, size wide and high, turned rot degrees about z; its uvs span
        /// uv00 (lower left) to uv11 (upper right). Corners go top left, bottom left, bottom
        /// right, top right.
        /// </summary>
        public static void AddToMeshArrays(Vector3[] vertices, Vector2[] uvs, int[] triangles, int index, Vector3 pos, float rot, Vector3 size, Vector2 uv00, Vector2 uv11)
        {
            Quaternion rotation = Quaternion.Euler(0, 0, rot);
            Vector3 half = size * 0.5f;
            int v = index * 4;
            vertices[v] = pos + rotation * new Vector3(-half.x, half.y);
            vertices[v + 1] = pos + rotation * new Vector3(-half.x, -half.y);
            vertices[v + 2] = pos + rotation * new Vector3(half.x, -half.y);
            vertices[v + 3] = pos + rotation * new Vector3(half.x, half.y);

            uvs[v] = new Vector2(uv00.x, uv11.y);
            uvs[v + 1] = uv00;
            uvs[v + 2] = new Vector2(uv11.x, uv00.y);
            uvs[v + 3] = uv11;

            // Both triangles wind clockwise: top left, top right, bottom left and bottom left,
            // top right, bottom right.
            int t = index * 6;
            triangles[t] = v;
            triangles[t + 1] = v + 3;
            triangles[t + 2] = v + 1;
            triangles[t + 3] = v + 1;
            triangles[t + 4] = v + 3;
            triangles[t + 5] = v + 2;
        }
    }
}
