namespace so
{
    /// <summary>
    /// Named by the level shows of 2-5 and the 3-5 challenge through an alias; nothing in them
    /// uses it.
    /// </summary>
    public class Loop
    {
    }
}
