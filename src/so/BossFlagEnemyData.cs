namespace so
{
    /// <summary>
    /// An enemy whose presence in a wave puts the horn on that wave's flag.
    /// </summary>
    public class BossFlagEnemyData : EnemyData
    {
    }
}
