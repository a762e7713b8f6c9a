namespace tower
{
    /// <summary>
    /// A physical tower whose attack hits one target.
    /// </summary>
    public interface PhysicalSingleTower : PhysicalTower
    {
    }
}
