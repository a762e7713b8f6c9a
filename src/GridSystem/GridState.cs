/*
 * Two-value cell occupancy; Nothing is 0, so it is the default value.
 */
namespace GridSystem
{
    public enum GridState
    {
        Nothing,
        Used
    }
}
