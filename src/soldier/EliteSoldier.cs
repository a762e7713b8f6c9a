namespace soldier
{
    /// <summary>
    /// Marks a soldier as one of the elite (the final forms of the barracks towers).
    /// </summary>
    public interface EliteSoldier
    {
    }
}
