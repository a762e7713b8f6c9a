// Stand-in for Unity's UnityEngine.GameObject (UnityEngine.CoreModule): name, active state, tag,
// layer, components and the lookups over the hierarchy.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        internal SceneData sceneData;
        bool activeSelfValue = true;
        string tagValue = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>Builds an object; inScene false makes an asset (a prefab) that gets no lifecycle.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transformComponent = new Transform();
            transformComponent.gameObjectRef = this;
            components.Add(transformComponent);
            if (inScene) Engine.AddRoot(this, SceneManager.activeSceneData);
        }

        public Transform transform => transformComponent;
        public GameObject gameObject => this;
        /// <summary>
        /// Takes any int here; Unity accepts only layers 0 to 31 and reports an error for any
        /// other.
        /// </summary>
        public int layer { get; set; }

        public string tag
        {
            get => tagValue;
            // Takes any string here, storing null or empty as "Untagged"; Unity throws for a tag
            // that is not defined in the project.
            set => tagValue = string.IsNullOrEmpty(value) ? "Untagged" : value;
        }

        public bool CompareTag(string tag) => tagValue == tag;

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy
        {
            get
            {
                if (sceneData == null || destroyed || !activeSelfValue) return false;
                Transform p = transformComponent.parentTransform;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.RefreshState(this);
        }

        internal void SetActiveSilently(bool value) => activeSelfValue = value;

        // Components --------------------------------------------------------------------------

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType) => Engine.AddComponent(this, componentType, sceneData != null);

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in components)
                if (c is T t) results.Add(t);
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (T t in Collect<T>(this, includeInactive, true)) return t;
            return default;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive) => new List<T>(Collect<T>(this, includeInactive, true)).ToArray();

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = transformComponent; t != null; t = t.parentTransform)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy && sceneData != null) continue;
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        internal static IEnumerable<T> Collect<T>(GameObject go, bool includeInactive, bool self)
        {
            if (!includeInactive && go.sceneData != null && !go.activeInHierarchy) yield break;
            foreach (Component c in go.components.ToArray())
                if (c is T t) yield return t;
            foreach (Transform child in go.transformComponent.children.ToArray())
                foreach (T t in Collect<T>(child.gameObject, includeInactive, true))
                    yield return t;
        }

        // Messages ----------------------------------------------------------------------------

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) received |= Engine.CallMessage(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }

        // Find --------------------------------------------------------------------------------

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject root in Engine.AllRoots())
            {
                if (!root.activeInHierarchy) continue;
                if (parts.Length == 1)
                {
                    GameObject found = FindActiveByName(root, name);
                    if (found != null) return found;
                }
                else if (root.name == parts[0])
                {
                    Transform t = root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }

        static GameObject FindActiveByName(GameObject go, string name)
        {
            if (!go.activeInHierarchy) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.transformComponent.children)
            {
                GameObject found = FindActiveByName(child.gameObject, name);
                if (found != null) return found;
            }
            return null;
        }
    }
}
