/*
 * Test harness for a heat-map grid. Start builds the grid, and Update adds heat to the clicked
 * cell.
 */
using UnityEngine;

namespace GridSystem
{
    public class GridTesting : MonoBehaviour
    {
        public int width = 20;
        public int height = 10;
        public float cellSize = 10f;

        private Grid<HeatMapObject> grid;

        // Start is called before the first frame update
        void Start()
        {
            // These local sizes are the ones used; the public width, height and cellSize fields
            // are not read here.
            int mapWidth = 64;
            int mapHight = 36;
            float cellSize = 1f;
            // An origin of (64,36) * -0.5 = (-32,-18) centres the grid on the world origin, so it
            // spans -32..32 by -18..18.
            grid = new Grid<HeatMapObject>(mapWidth, mapHight, cellSize, new Vector3(mapWidth, mapHight) * -0.5f,
                (Grid<HeatMapObject> g, int x, int y) => new HeatMapObject(g, x, y));
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (grid != null)
                {
                    // The lookup can come back null, and such clicks are ignored. Otherwise each
                    // left click adds 5 to that cell.
                    Vector3 mousePos = GetMousePos.GetUiMousePositionWithZ();
                    var heapObj = grid.GetGridObject(mousePos);
                    if (heapObj != null)
                    {
                        heapObj.AddValue(5);
                    }
                }
            }
        }
    }
}
