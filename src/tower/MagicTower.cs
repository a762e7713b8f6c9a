namespace tower
{
    /// <summary>
    /// A tower that deals magic damage; the magic talent tree applies only to these.
    /// </summary>
    public interface MagicTower : TowerType
    {
    }
}
