// Stand-in for Unity's UnityEngine.SceneManagement: scenes are built by the builders the start
// registered with Engine.RegisterScene; a load replaces the scene's roots (not those kept by
// DontDestroyOnLoad) at the start of the next frame.
using System;
using System.Collections.Generic;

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
        public int buildIndex => data?.buildIndex ?? -1;
        public bool isLoaded => data != null && data.isLoaded;
        public int handle => data?.handle ?? 0;
        public int rootCount => data?.roots.Count ?? 0;
        public bool IsValid() => data != null;
        public GameObject[] GetRootGameObjects() => data == null ? new GameObject[0] : data.roots.ToArray();

        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            if (data != null) rootGameObjects.AddRange(data.roots);
        }

        public static bool operator ==(Scene a, Scene b) => a.data == b.data;
        public static bool operator !=(Scene a, Scene b) => a.data != b.data;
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
        public static event Action<Scene, Scene> activeSceneChanged;

        public static int sceneCount => Engine.loadedScenes.Count;
        public static int sceneCountInBuildSettings => Engine.SceneCount;

        public static Scene GetActiveScene() => new Scene(activeSceneData);

        public static bool SetActiveScene(Scene scene)
        {
            if (scene.data == null || !scene.data.isLoaded) return false;
            Scene old = GetActiveScene();
            activeSceneData = scene.data;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static Scene GetSceneAt(int index) => new Scene(Engine.loadedScenes[index]);

        public static Scene GetSceneByName(string name)
        {
            foreach (SceneData s in Engine.loadedScenes)
                if (s.name == name) return new Scene(s);
            return default;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.QueueLoad(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(Engine.SceneNameAt(sceneBuildIndex));
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.QueueLoad(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Engine.QueueLoad(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.QueueLoad(Engine.SceneNameAt(sceneBuildIndex), LoadSceneMode.Single);

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            Scene s = GetSceneByName(sceneName);
            if (!s.IsValid()) return null;
            foreach (GameObject root in s.GetRootGameObjects()) Engine.DestroyNow(root);
            s.data.isLoaded = false;
            Engine.loadedScenes.Remove(s.data);
            sceneUnloaded?.Invoke(s);
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go.transform.parent != null || scene.data == null) return;
            go.sceneData?.roots.Remove(go);
            Engine.AddRoot(go, scene.data);
        }

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode)
        {
            Time.levelLoadTime = Time.frameTimeValue;
            sceneLoaded?.Invoke(scene, mode);
        }

        internal static void RaiseUnloaded(Scene scene) => sceneUnloaded?.Invoke(scene);
    }
}
