/*
 * Draws a grid as a single mesh with one quad per cell. Each quad's UV x is the cell's normalized
 * value, so a gradient texture turns value into colour. The mesh is built once when this object is
 * created, then fully rebuilt every time the grid raises its value-changed event.
 */
using UnityEngine;

namespace GridSystem
{
    public class HeatMapVisual<T> where T : GridObject<T>
    {
        private Grid<T> grid;
        private Mesh mesh;

        public HeatMapVisual(Grid<T> grid, MeshFilter meshFilter)
        {
            this.grid = grid;
            mesh = new Mesh();
            meshFilter.mesh = mesh;

            // The first build happens before subscribing, so the mesh shows current values before
            // any change event arrives.
            UpdateHeatMap();
            grid.OnGridValueChanged += Grid_OnGridValueChanged;
        }

        private void Grid_OnGridValueChanged(object sender, Grid<T>.OnGridValueChangedEventArgs e)
        {
            UpdateHeatMap();
        }

        private void UpdateHeatMap()
        {
            MeshUtils.CreateEmptyMeshArrays(grid.Width * grid.Height, out Vector3[] vertices, out Vector2[] uv,
                out int[] triangles);

            for (int x = 0; x < grid.Width; x++)
            {
                for (int y = 0; y < grid.Height; y++)
                {
                    // Column-major slot, so every cell gets a distinct index in 0..Width*Height-1.
                    // For example, with Height 36, cell (2,5) gives 2*36+5 = 77.
                    int index = x * grid.Height + y;

                    Vector3 quadSize = new Vector3(1, 1) * grid.CellSize;

                    float gridValueNomalized = grid.GetGridObject(x, y).GetNormalizedValue();
                    Vector2 gridValueUV = new Vector2(gridValueNomalized, 0);
                    // The quad is placed half a cell past GetWorldPosition, so its centre sits
                    // mid-cell. Both UV corners are equal, so the whole quad samples one spot of
                    // the texture.
                    MeshUtils.AddToMeshArrays(vertices, uv, triangles, index,
                        grid.GetWorldPosition(x, y) + quadSize * .5f, 0f, quadSize,
                        gridValueUV, gridValueUV);
                }
            }

            // Vertices are assigned before triangles because Unity checks triangle indices against
            // the current vertex count.
            mesh.vertices = vertices;
            mesh.uv = uv;
            mesh.triangles = triangles;
        }
    }
}
