namespace tower
{
    /// <summary>
    /// A tower that deals physical damage; the physical talent tree applies only to these.
    /// </summary>
    public interface PhysicalTower : TowerType
    {
    }
}
