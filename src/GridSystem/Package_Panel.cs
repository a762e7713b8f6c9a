/*
 * Singleton inventory panel for a grid of UI cells. An item is picked up either from a clicked
 * equipment object or by pressing on an occupied cell. This puts the panel in select state and
 * sets up a preview that follows the cursor, snapped to cells. Releasing the button or hiding the
 * panel puts the preview down and returns to none. packageState ensures only one item is carried
 * at a time. Saved items are rebuilt from local data by working out each item's occupied cells
 * from its shape.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;
using EquipmentSystem;
using item;
using so;
using ui;


namespace GridSystem
{
    /// <summary>
    /// 背包界面
    /// </summary>
    public class Package_Panel : SingletonPanel<Package_Panel>
    {
        private PackageUiGridSystem packageUiGridSystem;
        private PackageGridPreviewObject previewObject;
        private PackageState packageState;
        /// <summary>
        /// Child named "Ori"; it is passed to UiGridAnchorItem.Create for every loaded item.
        /// </summary>
        private GameObject uiItemOri;
        public Grid<UiGridObject> Grid => packageUiGridSystem.Grid;

        public GameObject UiItemOri => uiItemOri;
        

        public static Package_Panel Load()
        {
            // Builds the panel from the prefab referenced in the shared RefrenceSO asset.
            return Create(SingletonSo<data.RefrenceSO>.Instance.PackagePanelObj);
        }

        public static Vector2 CellSize = new Vector2(40, 40);
        public enum PackageState
        {
            none,
            select
        }

        /// <summary>
        /// Needs a child named "Ori" plus both components under trans. Both are initialised here,
        /// before any input can reach them.
        /// </summary>
        public Package_Panel(Transform trans) : base(trans)
        {
            uiItemOri = transform.Find("Ori").gameObject;
            packageUiGridSystem = trans.GetComponentInChildren<PackageUiGridSystem>();
            previewObject = trans.GetComponentInChildren<PackageGridPreviewObject>();
            packageUiGridSystem.Init();
            previewObject.Init();
            packageState = PackageState.none;
        }

        public void UpdatePreviewObject(EquipmentItem equipmentItem)
        {
            // Ignored while an item is already being carried.
            if (packageState != PackageState.none) return;
            packageState = PackageState.select;
            previewObject.SetUp(equipmentItem);
            Show();
            // Snaps the preview to the cursor right away instead of waiting for the next mouse
            // move.
            UpdatePreviewObject();
        }

        /// <summary>
        /// Same flow as above, but for an item already on the grid being picked back up.
        /// </summary>
        public void UpdatePreviewObject(UiGridAnchorItem gridAnchorItem)
        {
            if (packageState != PackageState.none) return;
            packageState = PackageState.select;
            previewObject.SetUp(gridAnchorItem);
            Show();
            UpdatePreviewObject();
        }


        protected override void OnHideAction()
        {
            //拿起的物品要放回去，没有拿起的话就不用了
            if (previewObject != null)
                previewObject.PutAndClear();
            // Resetting here lets the next opening accept a pickup again.
            packageState = PackageState.none;
        }

        /// <summary>
        /// Shared cursor position. Outside select state it holds the raw position written by
        /// MouseMove, which CheckPick then snaps to a cell.
        /// </summary>
        private Vector3 mousePos = Vector3.zero;


        /// <summary>
        /// Always records the cursor with z flattened so CheckPick has a current position. The
        /// preview only moves while carrying and on the Performed phase.
        /// </summary>
        public override void MouseMove(InputAction.CallbackContext context)
        {
            mousePos = GetMousePos.GetUiMousePositionWithZ();
            mousePos.z = 0;
            if (packageState != PackageState.select || context.phase != InputActionPhase.Performed) return;
            mousePos = Grid.WorldPositionToGridPosition(mousePos);
            previewObject.UpdatePosition(mousePos);
        }

        private void UpdatePreviewObject()
        {
            mousePos = GetMousePos.GetUiMousePositionWithZ();
            mousePos.z = 0;
            mousePos = Grid.WorldPositionToGridPosition(mousePos);
            previewObject.UpdatePosition(mousePos);
        }

        /// <summary>
        /// Press-and-release works as drag and drop: pressing with empty hands tries a pickup, and
        /// any release puts the carried item down.
        /// </summary>
        public override void Confirm(InputAction.CallbackContext context)
        {
            if (context.phase == InputActionPhase.Started)
            {
                if (packageState == PackageState.none)
                {
                    CheckPick();
                }
            }
            else if (context.phase == InputActionPhase.Canceled)
            {
                CanPut();
            }
        }

        /// <summary>
        /// Does nothing on a missing cell or one marked 空. Otherwise it picks up the anchor item
        /// that owns the cell; the state guard passes because the state is still none here.
        /// </summary>
        private void CheckPick()
        {
            mousePos = Grid.WorldPositionToGridPosition(mousePos);
            var gridObject = Grid.GetGridObject(mousePos);
            if (gridObject == null || gridObject.State == UiGridObject.EState.空) return;
            UpdatePreviewObject(gridObject.UiGridAnchorItem);
        }

        private void CanPut()
        {
            previewObject.PutAndClear();
            packageState = PackageState.none;
        }

        #region 本地存档

        /// <summary>
        /// Relies on Grid, so it must run after the constructor.
        /// </summary>
        public void LoadAllPackage()
        {
            var localPackageData = LocalPackageThing.GetData();
            foreach (var packageData in localPackageData.localPackageDataList)
            {
                LoadPackage(packageData);
            }
        }

        /// <summary>
        /// Recreates one saved item at its anchor cell together with the list of cells its shape
        /// covers.
        /// </summary>
        private void LoadPackage(LocalPackageData packageData)
        {
            EquipmentSo equipmentSo = game.ResourcesDataManager.GetEquipmentSo(packageData.equipmentName);

            Vector3 position = Grid.GetWorldPosition(packageData.position.x, packageData.position.y);
            UiGridObject originGridObject = Grid.GetGridObject(packageData.position.x, packageData.position.y);

            Vector2Int size = equipmentSo.size;
            List<UiGridObject> list = new List<UiGridObject>();
            // Scans the shape's bounding box and keeps the cells whose shape flag is set.
            for (int i = 0; i < size.x; ++i)
            {
                for (int j = 0; j < size.y; ++j)
                {
                    if (equipmentSo.shapeData[i, j])
                    {
                        // Rows are flipped so j=0 maps to the highest y. With size (2,3) and
                        // anchor y 1, j=0 gives y 3 and j=2 gives y 1.
                        Vector2Int position2 = new Vector2Int(originGridObject.X + i, originGridObject.Y + size.y - j - 1);
                        UiGridObject gridObject = Grid.GetGridObject(position2.x, position2.y);
                        list.Add(gridObject);
                    }
                }
            }

            UiGridAnchorItem.Create(Grid, position, equipmentSo, uiItemOri, list);
        }

        #endregion
    }
}
