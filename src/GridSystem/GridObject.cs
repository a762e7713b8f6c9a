namespace GridSystem
{
    /// <summary>
    /// What a Grid cell holds: it knows its grid and its cell (X, Y).
    /// </summary>
    public abstract class GridObject<T> where T : GridObject<T>
    {
        protected Grid<T> grid;
        protected int x;
        protected int y;

        public int X => x;
        public int Y => y;

        protected GridObject(Grid<T> grid, int x, int y)
        {
            this.grid = grid;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The cell's value from 0 to 1, which HeatMapVisual draws as the cell's colour.
        /// </summary>
        public abstract float GetNormalizedValue();
    }
}
