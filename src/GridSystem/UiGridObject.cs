using item;

namespace GridSystem
{
    /// <summary>
    /// A cell of the package grid: empty, or taken by the item placed over it.
    /// </summary>
    public class UiGridObject : GridObject<UiGridObject>
    {
        public enum EState
        {
            空,
            占用
        }

        private EState state;
        private UiGridAnchorItem uiGridAnchorItem;

        /// <summary>
        /// 空 (empty, the default) or 占用 (taken).
        /// </summary>
        public EState State => state;

        /// <summary>
        /// The item over this cell; null while the cell is empty.
        /// </summary>
        public UiGridAnchorItem UiGridAnchorItem => uiGridAnchorItem;

        public UiGridObject(Grid<UiGridObject> grid, int x, int y) : base(grid, x, y)
        {
        }

        /// <summary>
        /// Only an empty cell takes an item.
        /// </summary>
        public bool CanBuild()
        {
            return state == EState.空;
        }

        public void SetItem(UiGridAnchorItem anchorItem)
        {
            uiGridAnchorItem = anchorItem;
            state = EState.占用;
            grid.TriggerGridValueChanged(x, y);
        }

        public void ClearItem()
        {
            uiGridAnchorItem = null;
            state = EState.空;
            grid.TriggerGridValueChanged(x, y);
        }

        /// <summary>
        /// 0 for an empty cell, 1 for a taken one.
        /// </summary>
        public override float GetNormalizedValue()
        {
            return state == EState.空 ? 0f : 1f;
        }
    }
}
