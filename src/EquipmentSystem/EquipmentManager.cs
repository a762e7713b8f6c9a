/*
 * Spawns an equipment prefab at a world position, chosen by a weighted roll from the given table;
 * a roll beyond the total weight spawns nothing.
 */
using game;
using other;
using ui;
using UnityEngine;

namespace EquipmentSystem
{
    public class EquipmentManager : Class_Singleton<EquipmentManager>
    {
        public void GenerateRandomEquipment(Vector3 position, EquipmentDic equipmentDic)
        {
            var equipment = EquipmentDic.GetRandomEquipment(equipmentDic);
            if (equipment == null) return;
            GameObject equipmentGo = Object.Instantiate(equipment.prefab);
            equipmentGo.transform.position = position;
        }
    }
}
