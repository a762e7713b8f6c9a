namespace Enemy
{
    /// <summary>
    /// The shadow of the zombie girl (Map5ZombieGirl): it breaks, comes back and follows its enemy
    /// as every EnemyShadow does.
    /// </summary>
    public class ZombieGirlShadow : EnemyShadow
    {
    }
}
