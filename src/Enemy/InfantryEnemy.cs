namespace Enemy
{
    /// <summary>
    /// A foot enemy: soldiers walk up to it to block and fight it (BaseEnemy's melee behaviour).
    /// </summary>
    public class InfantryEnemy : BaseEnemy
    {
    }
}
