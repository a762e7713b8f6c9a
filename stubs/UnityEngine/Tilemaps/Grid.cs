// Stand-in for Unity's Grid and GridLayout (UnityEngine.GridModule): rectangular cells of cellSize
// plus cellGap, placed by the transform of the grid (or of the tilemap under it, which uses the
// cells of its parent Grid; 1 x 1 cells without one).
// Prefab data: {"type": "UnityEngine.Grid", "cellSize": [1, 1, 0], "cellGap": [0, 0, 0]}.
namespace UnityEngine
{
    public class GridLayout : Behaviour
    {
        Grid LayoutGrid
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTransform)
                    foreach (Component c in t.gameObject.components)
                        if (c is Grid g && !g.destroyed) return g;
                return null;
            }
        }

        Vector3 Size => LayoutGrid?.cellSize ?? new Vector3(1, 1, 0);
        Vector3 Pitch => LayoutGrid is Grid g ? g.cellSize + g.cellGap : new Vector3(1, 1, 0);

        static int ToCell(float value, float pitch)
        {
            if (pitch == 0) return 0;
            // A hair of tolerance so that a corner computed in floats lands in its own cell.
            return Mathf.FloorToInt(value / pitch + 1e-4f);
        }

        Vector3 CellToLocal(Vector3Int cellPosition)
        {
            Vector3 p = Pitch;
            return new Vector3(cellPosition.x * p.x, cellPosition.y * p.y, cellPosition.z * p.z);
        }

        public Vector3Int LocalToCell(Vector3 localPosition)
        {
            Vector3 p = Pitch;
            return new Vector3Int(ToCell(localPosition.x, p.x), ToCell(localPosition.y, p.y), ToCell(localPosition.z, p.z));
        }

        public Vector3 CellToWorld(Vector3Int cellPosition) => transform.TransformPoint(CellToLocal(cellPosition));

        public Vector3Int WorldToCell(Vector3 worldPosition) => LocalToCell(transform.InverseTransformPoint(worldPosition));

        public Vector3 GetCellCenterWorld(Vector3Int position)
        {
            Vector3 s = Size;
            return transform.TransformPoint(CellToLocal(position) + new Vector3(s.x * 0.5f, s.y * 0.5f, s.z * 0.5f));
        }
    }

    public sealed class Grid : GridLayout
    {
        [SerializeField] Vector3 m_CellSize = new Vector3(1, 1, 0);
        [SerializeField] Vector3 m_CellGap = Vector3.zero;

        public Vector3 cellSize
        {
            get => m_CellSize;
            set => m_CellSize = value;
        }

        public Vector3 cellGap
        {
            get => m_CellGap;
            set => m_CellGap = value;
        }
    }
}
