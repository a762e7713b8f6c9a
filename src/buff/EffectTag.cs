namespace buff
{
    /// <summary>
    /// Marks of the effects a Buffable carries; none is set by the code.
    /// </summary>
    [System.Flags]
    public enum EffectTag
    {
        None = 0,
    }
}
