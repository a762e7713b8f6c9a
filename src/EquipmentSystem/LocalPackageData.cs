/*
 * Save record for one stored item: the grid cell it sits in and the equipment name used to look
 * its asset up again on load.
 */
using System;
using GridSystem;
using SaveRes;
using so;
using UnityEngine;

namespace EquipmentSystem
{
    /// <summary>
    /// 本地包
    /// </summary>
    [Serializable]
    public class LocalPackageData
    {
        //位置保存为格子位置，读档时再转换位置
        public Vector2Int position;
        /// <summary>
        /// Package_Panel.LoadPackage resolves this through ResourcesDataManager.GetEquipmentSo.
        /// </summary>
        public string equipmentName;

        public LocalPackageData(Vector2Int position, string equipmentName)
        {
            this.position = position;
            this.equipmentName = equipmentName;
        }
    }
}
