using System.Collections.Generic;

namespace other
{
    /// <summary>
    /// The scene hooks that every Mono_Singleton and Class_Singleton takes. Singletons holds the
    /// ones alive now, in the order they came to life, for the broadcast GameManager makes before
    /// and after a scene change; iterate a copy (ToArray), since a hook may create or destroy one.
    /// </summary>
    public interface ISingleton
    {
        static readonly List<ISingleton> Singletons = new List<ISingleton>();

        void BeforeSceneChange();

        void AfterSceneChange();

        void LevelPrepare();

        void GameQuite();
    }
}
