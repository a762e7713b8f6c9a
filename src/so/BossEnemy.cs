namespace so
{
    /// <summary>
    /// Marks an enemy as a boss, e.g. so that effects meant for ordinary enemies leave it alone.
    /// </summary>
    public interface BossEnemy
    {
    }
}
