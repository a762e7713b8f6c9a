using System.Collections.Generic;
using EquipmentSystem;
using GridSystem;
using UnityEngine;
using UnityEngine.UI;

namespace item
{
    /// <summary>
    /// An item placed on the package grid: a copy of the panel's "Ori" template showing the item's
    /// sprite, its lower-left corner on a cell corner, taking the cells under its filled shape.
    /// Each placement, move and removal rewrites the slot's package save from the grid.
    /// </summary>
    public class UiGridAnchorItem : MonoBehaviour
    {
        private GridSystem.Grid<UiGridObject> grid;
        private GridObjectSo gridObjectSo;
        private List<UiGridObject> gridObjects;

        public GridObjectSo GridObjectSo => gridObjectSo;

        /// <summary>
        /// Copies ori beside it at position, sized and drawn like the drag preview (the shape's size
        /// in Package_Panel.CellSize cells, scaled by the grid's CellSize), and puts it down on the
        /// cells in list.
        /// </summary>
        public static UiGridAnchorItem Create(GridSystem.Grid<UiGridObject> grid, Vector2 position, GridObjectSo so,
            GameObject ori, List<UiGridObject> list)
        {
            GameObject itemObj = Instantiate(ori, ori.transform.parent);
            itemObj.name = so.Name;
            itemObj.SetActive(true);
            itemObj.transform.position = position;

            var sizeAll = grid.CellSize * Package_Panel.CellSize * (Vector2)so.size;
            ((RectTransform)itemObj.transform).sizeDelta = sizeAll;
            var image = itemObj.GetComponentInChildren<Image>();
            image.rectTransform.sizeDelta = sizeAll;
            image.sprite = so.prefab.GetComponentInChildren<SpriteRenderer>().sprite;

            var anchorItem = itemObj.AddComponent<UiGridAnchorItem>();
            anchorItem.grid = grid;
            anchorItem.gridObjectSo = so;
            anchorItem.gridObjects = list;
            anchorItem.PutDownItem();
            return anchorItem;
        }

        /// <summary>
        /// Lifts the item off the grid while it is dragged: its cells are freed and it is hidden.
        /// </summary>
        public void PickUpItem()
        {
            foreach (var gridObject in gridObjects)
            {
                // A shape cell dropped off the grid comes in as null and holds nothing.
                if (gridObject == null) continue;
                gridObject.ClearItem();
            }
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Takes its cells again and shows the item where it stands.
        /// </summary>
        public void PutDownItem()
        {
            foreach (var gridObject in gridObjects)
            {
                if (gridObject == null) continue;
                gridObject.SetItem(this);
            }
            gameObject.SetActive(true);
            SavePackage();
        }

        /// <summary>
        /// Moves the item to position over the cells in list; PutDownItem then takes them.
        /// </summary>
        public void UpdateItem(Vector2 position, List<UiGridObject> list)
        {
            transform.position = position;
            gridObjects = list;
        }

        /// <summary>
        /// Drops a lifted item out of the package: its cells are already free.
        /// </summary>
        public void RemoveItem()
        {
            Destroy(gameObject);
            SavePackage();
        }

        /// <summary>
        /// Rewrites the slot's package from the items on the grid, each saved as the cell of its
        /// lower-left corner and its asset's name. The list is replaced, not changed, so a load
        /// going through the old list is not disturbed.
        /// </summary>
        private void SavePackage()
        {
            var items = new List<UiGridAnchorItem>();
            for (int x = 0; x < grid.Width; x++)
            {
                for (int y = 0; y < grid.Height; y++)
                {
                    var anchorItem = grid.GetGridObject(x, y).UiGridAnchorItem;
                    if (anchorItem != null && !items.Contains(anchorItem))
                    {
                        items.Add(anchorItem);
                    }
                }
            }

            var dataList = new List<LocalPackageData>();
            foreach (var anchorItem in items)
            {
                // The corner is read half a cell in, so it falls inside its cell.
                grid.GetXY(anchorItem.transform.position + new Vector3(0.5f, 0.5f) * grid.CellSize,
                    out int cellX, out int cellY);
                dataList.Add(new LocalPackageData(new Vector2Int(cellX, cellY), anchorItem.gridObjectSo.Name));
            }
            LocalPackageThing.GetData().localPackageDataList = dataList;
        }
    }
}
