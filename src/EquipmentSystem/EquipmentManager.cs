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
            // Spawns the prefab of a weighted pick at the given position.
            GameObject equipmentGo = Object.Instantiate(EquipmentDic.GetRandomEquipment(equipmentDic).prefab);
            equipmentGo.transform.position = position;
        }
    }
}
