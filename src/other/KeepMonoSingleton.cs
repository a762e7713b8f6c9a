using UnityEngine;

namespace other
{
    /// <summary>
    /// A Mono_Singleton kept across scenes: the first one is moved to DontDestroyOnLoad and gets
    /// KeepInit once, after Init; a copy that a later scene brings while it lives is destroyed.
    /// </summary>
    public class KeepMonoSingleton<T> : Mono_Singleton<T> where T : KeepMonoSingleton<T>
    {
        protected override void Awake()
        {
            if (instance != null && instance != this)
            {
                Destroy(gameObject);
                return;
            }
            base.Awake();
            DontDestroyOnLoad(gameObject);
            KeepInit();
        }

        protected virtual void KeepInit()
        {
        }
    }
}
