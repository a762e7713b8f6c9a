namespace Enemy
{
    /// <summary>
    /// The shadow of the zombie mage (Map5ZombieMage): it breaks, comes back and follows its enemy
    /// as every EnemyShadow does.
    /// </summary>
    public class ZombieMageShadow : EnemyShadow
    {
    }
}
