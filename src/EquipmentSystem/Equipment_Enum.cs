/*
 * Equipment slot kinds, plus quality tiers ordered from Common (0) up to Legendary (4).
 */
namespace EquipmentSystem
{
    public enum EquipmentType
    {
        Weapon,
        Armor,
        Accessory
    }
    
    public enum Quality
    {
        Common,
        Uncommon,    
        Rare,         
        Epic,        
        Legendary
    }
}
