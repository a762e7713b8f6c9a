using UnityEngine;

namespace GridSystem
{
    /// <summary>
    /// The package panel's grid of cells. Width, height and cell size are set on the prefab; cell
    /// (0, 0) has its lower-left corner at this object's position.
    /// </summary>
    public class PackageUiGridSystem : MonoBehaviour
    {
        [SerializeField] private int width;
        [SerializeField] private int height;
        [SerializeField] private float cellSize;

        private Grid<UiGridObject> grid;

        public Grid<UiGridObject> Grid => grid;

        /// <summary>
        /// Builds the grid, every cell empty. Package_Panel calls it once, when it is made.
        /// </summary>
        public void Init()
        {
            grid = new Grid<UiGridObject>(width, height, cellSize, transform.position,
                (Grid<UiGridObject> g, int x, int y) => new UiGridObject(g, x, y));
        }
    }
}
