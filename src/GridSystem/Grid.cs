using System;
using UnityEngine;

namespace GridSystem
{
    /// <summary>
    /// A width x height grid of cells cellSize wide, cell (0, 0) at originPosition and y growing
    /// upward. Each cell holds one T, made by createGridObject when the grid is built.
    /// </summary>
    public class Grid<T>
    {
        public event EventHandler<OnGridValueChangedEventArgs> OnGridValueChanged;

        public class OnGridValueChangedEventArgs : EventArgs
        {
            public int x;
            public int y;
        }

        private int width;
        private int height;
        private float cellSize;
        private Vector3 originPosition;
        private T[,] gridArray;

        public int Width => width;
        public int Height => height;
        public float CellSize => cellSize;

        public Grid(int width, int height, float cellSize, Vector3 originPosition,
            Func<Grid<T>, int, int, T> createGridObject)
        {
            this.width = width;
            this.height = height;
            this.cellSize = cellSize;
            this.originPosition = originPosition;

            gridArray = new T[width, height];
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    gridArray[x, y] = createGridObject(this, x, y);
                }
            }
        }

        /// <summary>
        /// The lower-left corner of cell (x, y).
        /// </summary>
        public Vector3 GetWorldPosition(int x, int y)
        {
            return new Vector3(x, y) * cellSize + originPosition;
        }

        /// <summary>
        /// The cell that holds worldPosition; a cell owns its lower and left edges. Points outside
        /// the grid give cells outside 0..Width-1 / 0..Height-1.
        /// </summary>
        public void GetXY(Vector3 worldPosition, out int x, out int y)
        {
            x = Mathf.FloorToInt((worldPosition - originPosition).x / cellSize);
            y = Mathf.FloorToInt((worldPosition - originPosition).y / cellSize);
        }

        /// <summary>
        /// Snaps worldPosition to the lower-left corner of the cell that holds it.
        /// </summary>
        public Vector3 WorldPositionToGridPosition(Vector3 worldPosition)
        {
            GetXY(worldPosition, out int x, out int y);
            return GetWorldPosition(x, y);
        }

        /// <summary>
        /// The object of cell (x, y), or default (null) when the cell is outside the grid.
        /// </summary>
        public T GetGridObject(int x, int y)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                return gridArray[x, y];
            }
            return default;
        }

        public T GetGridObject(Vector3 worldPosition)
        {
            GetXY(worldPosition, out int x, out int y);
            return GetGridObject(x, y);
        }

        /// <summary>
        /// Called by a cell's object when its value changes, to tell the listeners.
        /// </summary>
        public void TriggerGridValueChanged(int x, int y)
        {
            OnGridValueChanged?.Invoke(this, new OnGridValueChangedEventArgs { x = x, y = y });
        }
    }
}
