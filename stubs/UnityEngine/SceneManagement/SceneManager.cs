// Stand-in for Unity's UnityEngine.SceneManagement: scenes are built by the builders the start
// registered with Engine.RegisterScene; a load replaces the scene's roots (not those kept by
// DontDestroyOnLoad) at the start of the next frame.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal readonly SceneData data;

        internal Scene(SceneData data)
        {
            this.data = data;
        }

        public string name => data?.name;
        public int handle => data?.handle ?? 0;

        public override bool Equals(object other) => other is Scene s && s.data == data;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        static SceneData active;

        internal static SceneData activeSceneData
        {
            get
            {
                Engine.EnsureStarted();
                return active;
            }
            set => active = value;
        }

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;

        public static Scene GetActiveScene() => new Scene(activeSceneData);

        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.QueueLoad(sceneName, LoadSceneMode.Single);

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode) => sceneLoaded?.Invoke(scene, mode);

        internal static void RaiseUnloaded(Scene scene) => sceneUnloaded?.Invoke(scene);
    }
}
