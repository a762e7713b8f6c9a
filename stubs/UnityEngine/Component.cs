// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour (UnityEngine.CoreModule):
// components know their object; behaviours are enabled and disabled; MonoBehaviours get the
// lifecycle messages from Engine and run coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectRef;
        [NonSerialized] internal bool engineActive;

        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef?.transformComponent;

        public override string name
        {
            get => gameObjectRef != null ? gameObjectRef.name : base.name;
            set
            {
                if (gameObjectRef != null) gameObjectRef.name = value;
                else base.name = value;
            }
        }

        public string tag
        {
            get => gameObjectRef.tag;
            set => gameObjectRef.tag = value;
        }

        public bool CompareTag(string tag) => gameObjectRef.CompareTag(tag);

        public T GetComponent<T>() => gameObjectRef.GetComponent<T>();
        public T[] GetComponents<T>() => gameObjectRef.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObjectRef.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => gameObjectRef.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => gameObjectRef.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObjectRef.GetComponentInParent<T>();

        /// <summary>What the start's "show" command prints for this component (a text, a sprite name), or null.</summary>
        internal virtual string Describe() => null;

        /// <summary>Called by Engine when the component starts or stops counting as active and enabled.</summary>
        internal virtual void OnEngineActiveChanged(bool active)
        {
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (gameObjectRef != null) Engine.RefreshComponent(this);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && gameObjectRef != null && gameObjectRef.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awakeCalled;
        [NonSerialized] internal bool startCalled;
        [NonSerialized] internal bool enableCalled;

        // Coroutines --------------------------------------------------------------------------

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObjectRef == null || !gameObjectRef.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{name}' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        /// <summary>
        /// Only the Coroutine overload is here, while Unity's MonoBehaviour can also stop a
        /// coroutine by its IEnumerator or by method name, and can start one by method name.
        /// </summary>
        public void StopCoroutine(Coroutine routine) => Engine.StopCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopAllCoroutines(this);
    }
}
