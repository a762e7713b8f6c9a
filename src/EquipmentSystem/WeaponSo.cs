using UnityEngine;

namespace EquipmentSystem
{
    /// <summary>
    /// A weapon: the equipment kind EquipmentSo stands for by default.
    /// </summary>
    [CreateAssetMenu(fileName = "WeaponSo", menuName = "Data/WeaponSo", order = 11)]
    public class WeaponSo : EquipmentSo
    {
    }
}
