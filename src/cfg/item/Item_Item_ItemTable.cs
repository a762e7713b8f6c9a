/*
 * Item configuration enums for formation shape, ground look, pickable kinds, target tags and tower
 * kinds; all except PickableType use implicit values counting from 0.
 */
namespace cfg.item
{
/// <summary>
/// 物体内部类型
/// </summary>
public enum FormationType
{
    None,
    Single,
    SbyS,
    Triangle,
    AntiTriangle,
}

/// <summary>
/// 环境，地块外貌
/// </summary>
public enum Look
{
    Idle_1,
    Idle_2,
    Idle_3,
}

public enum PickableType
{
    /// <summary>
    /// Values 1, 2 and 4 are separate bits, so Tower | Hero gives 5 without matching any single
    /// member.
    /// </summary>
    Tower = 1,
    Flag = 2,
    Hero = 4,
}

/// <summary>
/// 物体标签
/// </summary>
public enum Tag
{
    Enemy,
    Soldier,
    Tower,
    Hero,
    All,
}

public enum TowerType
{
    Hotpot_Tower,
    Durian_Tower,
    Meat_Tower,
    Mushru_Tower,
    Chicken_Tower,
    Arcane_Tower,
    Archer_Tower,
    Medusa_Tower,
    MG_Tower,
    Pao_Tower,
    Pray_Tower,
    Prism_Tower,
    Pyroblast_Tower,
    Sniper_Tower,
    Soldier_Tower,
    Fox_Tower,
}
} // cfg.item
