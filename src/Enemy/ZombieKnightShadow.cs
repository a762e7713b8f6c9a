namespace Enemy
{
    /// <summary>
    /// The shadow of the zombie knight (Map5ZombieKnight): it breaks, comes back and
    /// follows its enemy as every EnemyShadow does.
    /// </summary>
    public class ZombieKnightShadow : EnemyShadow
    {
    }
}
