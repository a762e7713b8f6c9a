namespace tower
{
    /// <summary>
    /// A magic tower whose attack hits an area.
    /// </summary>
    public interface MagicAoeTower : MagicTower
    {
    }
}
