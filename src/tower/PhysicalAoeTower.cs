namespace tower
{
    /// <summary>
    /// A physical tower whose attack hits an area.
    /// </summary>
    public interface PhysicalAoeTower : PhysicalTower
    {
    }
}
