namespace other
{
    /// <summary>
    /// An ASGo that stands in a level: characters, level items and pooled hit areas. It is what
    /// Buffable, Skillable and summon skills take as their owner.
    /// </summary>
    public abstract class SceneGo : ASGo
    {
    }
}
