namespace other
{
    /// <summary>
    /// Pooled object without physics of its own (effects, death sequences). PoolManager pops and
    /// pushes it like any IPoolObj.
    /// </summary>
    public interface INormalPoolObj : IPoolObj
    {
    }
}
