namespace so
{
    /// <summary>
    /// Marks a flying enemy (the wave flag shows wings for a wave that has one), as BossEnemy
    /// marks a boss.
    /// </summary>
    public interface FlyEnemy
    {
    }
}
