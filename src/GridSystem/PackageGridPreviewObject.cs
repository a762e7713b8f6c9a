/*
 * Shows a drag preview of an item's shape over the package panel's grid and commits the drop. Init
 * must run once before any SetUp, because SetUp reads the template cell, the cell holder and the
 * image that Init caches. SetUp builds one cell copy for each filled entry of the shape,
 * UpdatePosition moves the preview under the pointer and recolours each cell by what lies beneath
 * it, and PutAndClear acts on the flags that UpdatePosition last set. A picked-up item dropped
 * fully off the grid is removed, a valid drop places a new item or moves the old one, and the
 * preview then destroys its cells and hides itself.
 */
using System.Collections.Generic;
using DG.Tweening;
using EquipmentSystem;
using GridSystem;
using item;
using TMPro;
using ui;
using UnityEngine;
using UnityEngine.UI;

namespace GridSystem
{
    public class PackageGridPreviewObject : MonoBehaviour
    {
        /// <summary>
        /// Read through the panel singleton on every access, so the panel instance must exist
        /// whenever the preview is used.
        /// </summary>
        private Grid<UiGridObject> grid => SingletonPanel<Package_Panel>.Instance.Grid;

        /// <summary>
        /// Template cell found as the sibling "PreviewOri"; its sizeDelta is the unscaled size of
        /// one cell.
        /// </summary>
        private RectTransform cellOri;
        private Image image;
        private Transform cellHolder;
        /// <summary>
        /// Holds one instantiated cell per filled shape entry; UpdatePosition and PutOnGrid look up
        /// the grid under each of these.
        /// </summary>
        private List<GameObject> cells = new List<GameObject>();
        private GridObjectSo so;
        private Vector3 buildPos;
        public bool CanBuild => canBuild;
        private bool canBuild;
        private UiGridAnchorItem previewAnchorItem;
        private EquipmentItem equipmentItem;
        /// <summary>
        /// Ends up true only when every cell was off the grid at the last UpdatePosition.
        /// </summary>
        private bool canDelete;

        public void Init()
        {
            cells = new List<GameObject>();
            cellOri = transform.parent.Find("PreviewOri").GetComponent<RectTransform>();

            cellHolder = transform.Find("CellsHolder");
            image = transform.GetComponentInChildren<Image>();
            
        }

        /// <summary>
        /// Preview for an equipment item: with no anchor item set, a successful drop creates a new
        /// grid item.
        /// </summary>
        public void SetUp(EquipmentItem item)
        {
            SetUp(item.EquipmentSo);
            previewAnchorItem = null;
            equipmentItem = item;
        }
        /// <summary>
        /// Preview for an item already on the grid: it is picked up now and later put down, moved
        /// or removed by PutAndClear.
        /// </summary>
        public void SetUp(UiGridAnchorItem anchorItem)
        {
            
            SetUp(anchorItem.GridObjectSo);
            previewAnchorItem = anchorItem;
            equipmentItem = null;
            previewAnchorItem.PickUpItem();
        }

        private void SetUp(GridObjectSo so)
        {
            gameObject.SetActive(true);

            // Clear destroys the previous cells, so each SetUp starts from an empty list.
            cells = new List<GameObject>();
            this.so = so;
            
            // Example: CellSize 1, a 50x50 template and a 2x3 shape give a 100x150 preview.
            var sizeAll = grid.CellSize * cellOri.sizeDelta * (Vector2)so.size;
            ((RectTransform)transform).sizeDelta = sizeAll;
            
            image.rectTransform.sizeDelta = sizeAll ;
            image.sprite = so.prefab.GetComponentInChildren<SpriteRenderer>().sprite;

            Vector2Int size = so.size;
            for (int i = 0; i < size.x; i++)
            {
                for (int j = 0; j < size.y; j++)
                {
                    // shapeData is indexed [x, y]; a false entry leaves a gap, so odd shapes get
                    // no cell there.
                    if (so.shapeData[i, j])
                    {
                        var cell = Instantiate(cellOri.gameObject, cellHolder);
                        // Rows are flipped so j = 0 sits at the top: with size.y 3, row 0 goes up
                        // by two cell heights and row 2 sits at zero.
                        var pos = new Vector3(i * cellOri.sizeDelta.x, (size.y - j - 1) * cellOri.sizeDelta.y) * grid.CellSize;
                        cell.transform.localPosition = pos;
                        cell.transform.localScale = Vector3.one * grid.CellSize;
                        cell.SetActive(true);
                        cells.Add(cell);
                    }
                }
            }
        }

        public bool UpdatePosition(Vector3 mousePos)
        {
            // Integer division rounds odd sizes down: a 3x2 shape is offset by (1, 1) cells, so it
            // sits near the middle of the pointer, not exactly on it.
            buildPos = mousePos - new Vector3(so.size.x / 2, so.size.y / 2) * grid.CellSize;
            transform.position = buildPos;
            canBuild = true;
            canDelete = true;
            // Red means off the grid and magenta means blocked; either fails the build. Green means
            // free.
            // Deletion needs every cell to be off the grid.
            foreach (var cell in cells)
            {
                // A null result means this cell's world position lies outside the grid.
                var gridObj = grid.GetGridObject(cell.transform.position);
                if (gridObj == null)
                {
                    cell.GetComponent<Image>().color = Color.red;
                    canBuild = false;
                }
                else if (!gridObj.CanBuild())
                {
                    cell.GetComponent<Image>().color = Color.magenta;
                    canBuild = false;
                    canDelete = false;
                }
                else
                {
                    cell.GetComponent<Image>().color = Color.green;
                    canDelete = false;
                }

            }
            return canBuild;
        }

        public void PutAndClear()
        {
            // Removal comes first, and it only applies to a picked-up grid item; an equipment
            // preview off the grid is simply discarded.
            if (canDelete && previewAnchorItem != null)
            {
                previewAnchorItem.RemoveItem();
                previewAnchorItem = null;
            }
            else if (canBuild)
            {
                PutOnGrid();
            }

            // Clear runs before PutDownItem, so a moved item is put down at the position PutOnGrid
            // has just given it.
            Clear();
            if (previewAnchorItem != null)
            {
                previewAnchorItem.PutDownItem();
            }

            // Reset so that a stale flag cannot trigger a place or delete on the next drop.
            canDelete = false;
            canBuild = false;
            equipmentItem = null;
            previewAnchorItem = null;
        }

        private void PutOnGrid()
        {
            // The list holds the grid objects under the cells, in the same order as cells.
            var list = new List<UiGridObject>();
            
            foreach (var cell in cells)
            {
                var gridObj = grid.GetGridObject(cell.transform.position);
                list.Add(gridObj);
            }

            if (equipmentItem != null)
            {
                // A new grid item is made at the preview position, and then the source equipment
                // object is destroyed.
                UiGridAnchorItem.Create(grid, (Vector2)transform.position , so, ui.SingletonPanel<Package_Panel>.Instance.UiItemOri, list);
                Debug.Log($"DestroyEquipment");
                Destroy(equipmentItem.gameObject);
            }
            else if (previewAnchorItem != null)
            {
                previewAnchorItem.UpdateItem((Vector2)transform.position, list);
            }
        }

        private void Clear()
        {
            // Destroy is deferred, so the list keeps the destroyed references until the next SetUp
            // replaces it.
            for (int i = cells.Count-1 ; i >=0 ; i--)
            {
                Destroy(cells[i]);
            }
            gameObject.SetActive(false);
        }

        
    }
}
