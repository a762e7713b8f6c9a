using UnityEngine;

namespace GridSystem
{
    /// <summary>
    /// A heat map cell: a whole value kept between MIN and MAX.
    /// </summary>
    public class HeatMapObject : GridObject<HeatMapObject>
    {
        private const int MIN = 0;
        private const int MAX = 100;

        private int value;

        public HeatMapObject(Grid<HeatMapObject> grid, int x, int y) : base(grid, x, y)
        {
        }

        /// <summary>
        /// Adds to the value, clamped to MIN..MAX, and tells the grid the cell changed.
        /// </summary>
        public void AddValue(int addValue)
        {
            value = Mathf.Clamp(value + addValue, MIN, MAX);
            grid.TriggerGridValueChanged(x, y);
        }

        /// <summary>
        /// 0 at MIN, 1 at MAX: a value of 5 gives 0.05.
        /// </summary>
        public override float GetNormalizedValue()
        {
            return (float)value / MAX;
        }
    }
}
