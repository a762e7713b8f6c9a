namespace other
{
    /// <summary>
    /// Base of the plain (non-MonoBehaviour) classes that live as long as their owner, such as the
    /// AbstractComponents of a SceneGo. Nothing in the code calls a member of its own, so it has
    /// none.
    /// </summary>
    public abstract class DisposableClass
    {
    }
}
