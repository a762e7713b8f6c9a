namespace soldier
{
    /// <summary>
    /// Base of the soldiers of map 5 (archer, priest, wizard): a soldier as BaseSoldier makes it,
    /// which they build their own attacks on.
    /// </summary>
    public class Map_5_Soldier : BaseSoldier
    {
    }
}
