namespace other
{
    /// <summary>
    /// A direction the dance machine of level 2-5 asks for, given with the move keys.
    /// </summary>
    public enum DancePress
    {
        Up,
        Down,
        Left,
        Right
    }
}
