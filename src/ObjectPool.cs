/// <summary>
/// Global holder that src/other/enums_shared.cs imports with `using static ObjectPool;`. No code
/// uses a member of it, so it has none.
/// </summary>
public static class ObjectPool
{
}
