namespace Enemy
{
    /// <summary>
    /// A knight of map 4: a foot enemy that soldiers block and fight, the base of the red-robed
    /// knight, which swings at every soldier in front of it.
    /// </summary>
    public class Enemy_Map_4_Knight : InfantryEnemy
    {
    }
}
