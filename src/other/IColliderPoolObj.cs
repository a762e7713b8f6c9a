namespace other
{
    /// <summary>
    /// Pooled object that carries colliders (characters, obstacles, balloons, timed hit areas).
    /// PoolManager pops and pushes it like any IPoolObj: a pushed one is parked at
    /// ObjPool.poolPos and deactivated, so its colliders leave every overlap.
    /// </summary>
    public interface IColliderPoolObj : IPoolObj
    {
    }
}
