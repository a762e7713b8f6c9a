namespace Enemy
{
    /// <summary>
    /// The shadow of the zombie slime (Map5ZombieSlime): it breaks, comes back and
    /// follows its enemy as every EnemyShadow does.
    /// </summary>
    public class ZombieSlimeShadow : EnemyShadow
    {
    }
}
