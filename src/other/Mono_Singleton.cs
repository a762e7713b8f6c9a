using UnityEngine;

namespace other
{
    /// <summary>
    /// One instance per T: the one Awake registered, else the one found in the scene, else a new
    /// GameObject named after T. A subclass registers under its base T, so a Level_1_1_GameShow is
    /// GameShowController.Instance.
    /// </summary>
    public class Mono_Singleton<T> : MonoBehaviour, ISingleton where T : Mono_Singleton<T>
    {
        protected static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null)
                    {
                        // Awake runs inside AddComponent and registers the new instance.
                        instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Registers this object as T's instance and among the live singletons, then runs Init.
        /// </summary>
        protected virtual void Awake()
        {
            instance = this as T;
            ISingleton.Singletons.Add(this);
            Init();
        }

        protected virtual void Init()
        {
        }

        protected virtual void OnDestroy()
        {
            OnMonoDestroy();
        }

        /// <summary>
        /// Unregisters: clears Instance when it is this object and leaves the live singletons.
        /// Overrides call base.OnMonoDestroy, and a subclass that empties OnDestroy calls this
        /// itself (GameShowController does from OnDisable).
        /// </summary>
        protected virtual void OnMonoDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
            ISingleton.Singletons.Remove(this);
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
