namespace tower
{
    /// <summary>
    /// Marks a tower by its kind. The kinds are told apart by type tests (SoldierTower,
    /// PhysicalSingleTower, MagicAoeTower ...), so the interface itself carries nothing.
    /// </summary>
    public interface TowerType
    {
    }
}
