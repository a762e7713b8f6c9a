// The stand-in's player loop (what the Unity engine does around the game's scripts): the world's
// scenes and root objects, the lifecycle messages by reflection, the frame loop with game time,
// coroutines and the end-of-frame destruction. One static call, RunFrames, advances it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal class SceneData
    {
        static int nextHandle = 1;
        public readonly int handle = nextHandle++;
        public string name;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    public static class Engine
    {
        /// <summary>Game time of one frame: the world runs at 60 frames a second.</summary>
        public const float FrameTime = 1f / 60f;

        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static readonly List<SceneData> loadedScenes = new List<SceneData>();
        internal static SceneData dontDestroyScene;
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<CoroutineRunner> coroutines = new List<CoroutineRunner>();
        static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<PendingLoad> pendingLoads = new List<PendingLoad>();

        /// <summary>After each fixed step's FixedUpdate calls (the physics step).</summary>
        public static event Action FixedStep;
        /// <summary>After the scripts' Update calls and coroutines (tweens, animators).</summary>
        public static event Action Updated;
        /// <summary>After the scripts' LateUpdate calls.</summary>
        public static event Action LateUpdated;
        /// <summary>At the start of each frame, once Time has advanced (before scene loads and Start).</summary>
        public static event Action FrameStarted;
        /// <summary>At the very end of each frame, after the end-of-frame destruction.</summary>
        public static event Action FrameEnded;
        /// <summary>When Reset has cleared the world, so the other stand-ins clear their state.</summary>
        public static event Action ResetDone;

        /// <summary>Set by Application.Quit: the start ends its loop.</summary>
        public static bool QuitRequested { get; internal set; }

        static Engine()
        {
            NewEmptyScene();
        }

        /// <summary>Runs the static constructor, which makes the first (empty) scene.</summary>
        internal static void EnsureStarted()
        {
        }

        static void NewEmptyScene()
        {
            var scene = new SceneData { name = "Untitled" };
            loadedScenes.Add(scene);
            SceneManager.activeSceneData = scene;
        }

        // Scenes ------------------------------------------------------------------------------

        /// <summary>Registers the code that builds a scene's root objects (the scene file, here).</summary>
        public static void RegisterScene(string name, Action build)
        {
            sceneBuilders[name] = build;
        }

        internal static AsyncOperation QueueLoad(string name, LoadSceneMode mode)
        {
            if (name == null || !sceneBuilders.ContainsKey(name))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            var op = new AsyncOperation();
            pendingLoads.Add(new PendingLoad { name = name, mode = mode, operation = op });
            return op;
        }

        static void ProcessLoads()
        {
            if (pendingLoads.Count == 0) return;
            var loads = pendingLoads.ToArray();
            pendingLoads.Clear();
            // Every queued load is built and completed in full at the start of the next frame. In
            // Unity, an asynchronous load can take several frames before its operation is done.
            foreach (PendingLoad load in loads)
            {
                var unloaded = new List<SceneData>();
                if (load.mode == LoadSceneMode.Single)
                {
                    foreach (SceneData s in loadedScenes.ToArray())
                    {
                        // The roots go last made first, so what a level added goes before the scene's managers.
                        GameObject[] roots = s.roots.ToArray();
                        for (int i = roots.Length - 1; i >= 0; i--) DestroyNow(roots[i]);
                        loadedScenes.Remove(s);
                        unloaded.Add(s);
                    }
                }
                var scene = new SceneData { name = load.name };
                loadedScenes.Add(scene);
                if (load.mode == LoadSceneMode.Single) SceneManager.activeSceneData = scene;
                SceneData previousActive = SceneManager.activeSceneData;
                SceneManager.activeSceneData = scene;
                try
                {
                    sceneBuilders[load.name]();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                if (load.mode != LoadSceneMode.Single) SceneManager.activeSceneData = previousActive;
                foreach (SceneData s in unloaded) SceneManager.RaiseUnloaded(new Scene(s));
                SceneManager.RaiseLoaded(new Scene(scene), load.mode);
                load.operation.Complete();
            }
        }

        internal static void AddRoot(GameObject go, SceneData scene)
        {
            go.sceneData = scene;
            scene.roots.Add(go);
        }

        internal static void MoveToDontDestroy(GameObject root)
        {
            // Here a child object is left in its scene without any message. Unity logs a warning
            // that DontDestroyOnLoad only works for root objects or components on them.
            if (root.sceneData == null || root.transform.parent != null) return;
            if (dontDestroyScene == null) dontDestroyScene = new SceneData { name = "DontDestroyOnLoad" };
            if (root.sceneData == dontDestroyScene) return;
            root.sceneData.roots.Remove(root);
            SetSceneRecursive(root, dontDestroyScene);
            dontDestroyScene.roots.Add(root);
        }

        static void SetSceneRecursive(GameObject go, SceneData scene)
        {
            go.sceneData = scene;
            foreach (Transform child in go.transform.children) SetSceneRecursive(child.gameObject, scene);
        }

        internal static IEnumerable<GameObject> AllRoots()
        {
            var list = new List<GameObject>();
            foreach (SceneData s in loadedScenes) list.AddRange(s.roots);
            if (dontDestroyScene != null) list.AddRange(dontDestroyScene.roots);
            return list;
        }

        internal static void Reparent(Transform t, Transform newParent)
        {
            GameObject go = t.gameObject;
            if (t.parentTransform != null) t.parentTransform.children.Remove(t);
            else go.sceneData?.roots.Remove(go);
            t.parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(t);
                SetSceneRecursive(go, newParent.gameObject.sceneData);
            }
            else if (go.sceneData != null)
            {
                go.sceneData.roots.Add(go);
            }
        }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                foreach (Object o in Resources.LoadedAssets())
                    if (type.IsInstanceOfType(o)) yield return o;
                yield break;
            }
            foreach (GameObject root in AllRoots())
                foreach (Transform t in GameObject.Collect<Transform>(root, includeInactive, true))
                {
                    GameObject go = t.gameObject;
                    if (type == typeof(GameObject) || type == typeof(Object))
                    {
                        yield return go;
                        continue;
                    }
                    foreach (Component c in go.components.ToArray())
                        if (type.IsInstanceOfType(c) && !c.destroyed) yield return c;
                }
        }

        // Components and lifecycle ------------------------------------------------------------

        internal static Component AddComponent(GameObject go, Type type, bool inWorld)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            if (type == typeof(Transform)) return go.transform;
            if (type == typeof(RectTransform)) return MakeRectTransform(go);
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError($"AddComponent asking for invalid type {type.FullName}");
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                // This stub only reads the first required type. Unity's RequireComponent can name
                // up to three types and adds each one that is missing.
                Type needed = req.m_Type0;
                if (needed != null && !needed.IsAbstract && go.GetComponent(needed) == null) AddComponent(go, needed, inWorld);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = go;
            go.components.Add(c);
            if (inWorld)
            {
                if (c is MonoBehaviour mb) behaviours.Add(mb);
                RefreshComponent(c);
            }
            return c;
        }

        internal static RectTransform MakeRectTransform(GameObject go)
        {
            if (go.transformComponent is RectTransform existing) return existing;
            Transform old = go.transformComponent;
            var rt = new RectTransform { gameObjectRef = go };
            rt.localPosition = old.localPosition;
            rt.localRotation = old.localRotation;
            rt.localScale = old.localScale;
            rt.parentTransform = old.parentTransform;
            if (old.parentTransform != null)
            {
                int i = old.parentTransform.children.IndexOf(old);
                old.parentTransform.children[i] = rt;
            }
            foreach (Transform child in old.children)
            {
                child.parentTransform = rt;
                rt.children.Add(child);
            }
            old.children.Clear();
            go.components[0] = rt;
            go.transformComponent = rt;
            return rt;
        }

        internal static void RegisterBehaviour(MonoBehaviour mb) => behaviours.Add(mb);

        /// <summary>Sends Awake, OnEnable and OnDisable to every component below go whose state changed.</summary>
        internal static void RefreshState(GameObject go)
        {
            if (go == null || go.destroyed || go.sceneData == null) return;
            foreach (Component c in go.components.ToArray()) RefreshComponent(c);
            foreach (Transform child in go.transform.children.ToArray()) RefreshState(child.gameObject);
        }

        internal static void RefreshComponent(Component c)
        {
            if (c.destroyed || c.gameObjectRef == null || c.gameObjectRef.sceneData == null) return;
            GameObject go = c.gameObjectRef;
            bool active = go.activeInHierarchy;
            if (c is MonoBehaviour mb)
            {
                if (active && !mb.awakeCalled)
                {
                    mb.awakeCalled = true;
                    Send(mb, "Awake");
                    if (mb.destroyed) return;
                    active = go.activeInHierarchy;
                }
                bool on = active && mb.enabled;
                if (on && !mb.enableCalled)
                {
                    mb.enableCalled = true;
                    Send(mb, "OnEnable");
                }
                else if (!on && mb.enableCalled)
                {
                    mb.enableCalled = false;
                    Send(mb, "OnDisable");
                }
                if (!active) StopAllCoroutines(mb);
            }
            else
            {
                bool on = active && (!(c is Behaviour b) || b.enabled);
                if (on != c.engineActive)
                {
                    c.engineActive = on;
                    try
                    {
                        c.OnEngineActiveChanged(on);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }

        // Messages by reflection --------------------------------------------------------------

        static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out MethodInfo found)) return found;
            MethodInfo best = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition || m.GetParameters().Length > 1) continue;
                    if (best == null || m.GetParameters().Length == 0) best = m;
                }
                if (best != null) break;
            }
            messageCache[(type, name)] = best;
            return best;
        }

        /// <summary>Calls a message such as "Update"; a coroutine returned by Start or the like is started.</summary>
        internal static void Send(object target, string message)
        {
            MethodInfo m = FindMessage(target.GetType(), message);
            if (m == null) return;
            object result = Call(target, m, null);
            // Here any message that returns an IEnumerator is run as a coroutine, including Awake
            // or Update. Unity only does this for Start and some event messages, and reports a
            // script error for messages such as Update that cannot be coroutines.
            if (result is IEnumerator routine && target is MonoBehaviour mb && mb.gameObjectRef != null && mb.gameObjectRef.activeInHierarchy)
                StartCoroutine(mb, routine);
        }

        internal static bool CallMessage(object target, string message, object value)
        {
            MethodInfo m = FindMessage(target.GetType(), message);
            if (m == null) return false;
            object result = Call(target, m, value);
            if (result is IEnumerator routine && target is MonoBehaviour mb && mb.gameObjectRef != null && mb.gameObjectRef.activeInHierarchy)
                StartCoroutine(mb, routine);
            return true;
        }

        static object Call(object target, MethodInfo m, object value)
        {
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        static void SendToAll(string message, bool needStart)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.enableCalled || (needStart && !mb.startCalled)) continue;
                Send(mb, message);
            }
        }

        /// <summary>Sends a message to every live behaviour, as Unity does for OnApplicationQuit.</summary>
        internal static void Broadcast(string message) => SendToAll(message, false);

        static void CallStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.destroyed || !mb.enableCalled || mb.startCalled) continue;
                mb.startCalled = true;
                Send(mb, "Start");
            }
        }

        // Destruction -------------------------------------------------------------------------

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t > 0) timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component c:
                    DestroyComponent(c);
                    break;
                default:
                    if (obj is ScriptableObject) Send(obj, "OnDisable");
                    if (obj is ScriptableObject) Send(obj, "OnDestroy");
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyGameObject(GameObject go)
        {
            var all = new List<GameObject>();
            CollectTree(go, all);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    DisableForDestroy(c);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awakeCalled && !mb.destroyed) Send(mb, "OnDestroy");
            Transform t = go.transform;
            if (t.parentTransform != null) t.parentTransform.children.Remove(t);
            else go.sceneData?.roots.Remove(go);
            foreach (GameObject g in all)
            {
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) StopAllCoroutines(mb);
                }
                g.destroyed = true;
            }
        }

        static void CollectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children.ToArray()) CollectTree(child.gameObject, all);
        }

        static void DisableForDestroy(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.enableCalled)
                {
                    mb.enableCalled = false;
                    Send(mb, "OnDisable");
                }
            }
            else if (c.engineActive)
            {
                c.engineActive = false;
                c.OnEngineActiveChanged(false);
            }
        }

        static void DestroyComponent(Component c)
        {
            DisableForDestroy(c);
            if (c is MonoBehaviour mb && mb.awakeCalled) Send(mb, "OnDestroy");
            c.gameObjectRef?.components.Remove(c);
            c.destroyed = true;
            if (c is MonoBehaviour m) StopAllCoroutines(m);
        }


        static void ProcessDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        static void RunTimedDestroys()
        {
            for (int i = 0; i < timedDestroys.Count; i++)
            {
                if (timedDestroys[i].Value > Time.time) continue;
                ScheduleDestroy(timedDestroys[i].Key, 0);
                timedDestroys.RemoveAt(i--);
            }
        }

        // Coroutines --------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var runner = new CoroutineRunner(owner, routine);
            var handle = new Coroutine(runner);
            runner.handle = handle;
            coroutines.Add(runner);
            runner.Step();
            return handle;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
        {
            if (routine?.runner != null && routine.runner.owner == owner) routine.runner.Kill();
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (CoroutineRunner r in coroutines.ToArray())
                if (ReferenceEquals(r.owner, owner)) r.Kill();
        }

        static void ResumeCoroutines(CoroutineRunner.Phase phase)
        {
            foreach (CoroutineRunner r in coroutines.ToArray())
            {
                if (r.done) continue;
                if (r.owner.destroyed || r.owner.gameObjectRef == null || !r.owner.gameObjectRef.activeInHierarchy)
                {
                    r.Kill();
                    continue;
                }
                if (r.ReadyIn(phase)) r.Step();
            }
            coroutines.RemoveAll(r => r.done);
        }

        // The frame loop ----------------------------------------------------------------------

        /// <summary>Advances the world by the given number of frames of 1/60 s game time.</summary>
        public static void RunFrames(int frames)
        {
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        /// <summary>Runs as many frames as the given seconds of game time take.</summary>
        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Ceiling(seconds / FrameTime - 0.0001f));
        }

        static void Step()
        {
            Time.BeginFrame(FrameTime);
            FrameStarted?.Invoke();
            ProcessLoads();
            CallStarts();
            while (Time.timeScale > 0 && Time.fixedTimeValue + Time.fixedDeltaTime <= Time.frameTimeValue + 0.00001f)
            {
                Time.BeginFixedStep();
                SendToAll("FixedUpdate", true);
                FixedStep?.Invoke();
                ResumeCoroutines(CoroutineRunner.Phase.Fixed);
                Time.EndFixedStep();
            }
            SendToAll("Update", true);
            ResumeCoroutines(CoroutineRunner.Phase.Update);
            RunTimedDestroys();
            Updated?.Invoke();
            SendToAll("LateUpdate", true);
            LateUpdated?.Invoke();
            ResumeCoroutines(CoroutineRunner.Phase.EndOfFrame);
            ProcessDestroyQueue();
            FrameEnded?.Invoke();
        }

        /// <summary>Destroys every object and clears time, scenes and the other stand-ins' state.</summary>
        public static void Reset()
        {
            foreach (GameObject root in AllRoots()) DestroyNow(root);
            loadedScenes.Clear();
            dontDestroyScene = null;
            behaviours.Clear();
            coroutines.Clear();
            timedDestroys.Clear();
            destroyQueue.Clear();
            pendingLoads.Clear();
            sceneBuilders.Clear();
            QuitRequested = false;
            Time.ResetClock();
            NewEmptyScene();
            ResetDone?.Invoke();
        }

        class PendingLoad
        {
            public string name;
            public LoadSceneMode mode;
            public AsyncOperation operation;
        }
    }
}
