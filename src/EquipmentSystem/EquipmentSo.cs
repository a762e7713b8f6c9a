/*
 * Base asset for equipment that takes up grid cells, adding quality and level; its type is Weapon
 * unless a subclass overrides it.
 */
using GridSystem;
using UnityEngine;
using EquipmentSystem;
using game;

namespace EquipmentSystem
{
    public abstract class EquipmentSo : GridObjectSo
    {
        public Quality quality;
        public int level;
        public virtual EquipmentType equipmentType { get => EquipmentType.Weapon; }
    }
}
