namespace soldier
{
    /// <summary>
    /// Marks a soldier that belongs to a tower, whose rally point the player can move.
    /// </summary>
    public interface CanControlSoldier
    {
    }
}
