namespace other
{
    /// <summary>
    /// A plain class with one instance, made on the first Instance call, which then runs Init once.
    /// It stays among the live singletons for the rest of the run.
    /// </summary>
    public class Class_Singleton<T> : ISingleton where T : Class_Singleton<T>, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    // Set before Init, so an Instance call made from Init gets this one.
                    instance = new T();
                    ISingleton.Singletons.Add(instance);
                    instance.Init();
                }
                return instance;
            }
        }

        protected virtual void Init()
        {
        }

        public virtual void BeforeSceneChange()
        {
        }

        public virtual void AfterSceneChange()
        {
        }

        public virtual void LevelPrepare()
        {
        }

        public virtual void GameQuite()
        {
        }
    }
}
