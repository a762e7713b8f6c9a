namespace tower
{
    /// <summary>
    /// A magic tower whose attack hits one target.
    /// </summary>
    public interface MagicSingleTower : MagicTower
    {
    }
}
