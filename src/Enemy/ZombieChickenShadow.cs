namespace Enemy
{
    /// <summary>
    /// The shadow of the zombie chicken (Map5ZombieChicken): it breaks, comes back and
    /// follows its enemy as every EnemyShadow does.
    /// </summary>
    public class ZombieChickenShadow : EnemyShadow
    {
    }
}
