using System.Collections.Generic;
using plug;
using UnityEngine;

namespace other
{
    /// <summary>
    /// A scene object built from AbstractComponents: each component registers itself here when it
    /// is constructed, and the object hands them out by type. It also names three body points,
    /// Center, Feet and Head, that effects, bullets and damage aim at.
    /// </summary>
    public abstract class ASGo : MonoBehaviour
    {
        /// <summary>
        /// In construction order. Made with the object, so components built before Awake (or in
        /// a subclass's Awake before base.Awake) are kept as well.
        /// </summary>
        public List<AbstractComponent> AbstractComponents { get; } = new List<AbstractComponent>();

        public Transform Center { get; protected set; }
        public Transform Feet { get; protected set; }
        public Transform Head { get; protected set; }

        public Vector3 CenterPos => Center.position;
        public Vector3 FeetPos => Feet.position;
        public Vector3 HeadPos => Head.position;

        /// <summary>
        /// The object's own position, as against its body points.
        /// </summary>
        public Vector3 RealPos => transform.position;

        public bool IsActive => gameObject.activeInHierarchy;

        /// <summary>
        /// Body points first, then the components, so components can already use the body points.
        /// </summary>
        protected virtual void Awake()
        {
            FindBodyComponent();
            ComponentInit();
        }

        /// <summary>
        /// Here the object itself is all three points; characters override this with the children
        /// of their body.
        /// </summary>
        protected virtual void FindBodyComponent()
        {
            Center = transform;
            Feet = transform;
            Head = transform;
        }

        /// <summary>
        /// Where a subclass builds its components.
        /// </summary>
        protected virtual void ComponentInit()
        {
        }

        /// <summary>
        /// Called by the AbstractComponent constructor.
        /// </summary>
        public void AddComponent(AbstractComponent component)
        {
            AbstractComponents.Add(component);
        }

        /// <summary>
        /// The first registered component of type T (or derived from it), or null when there is
        /// none.
        /// </summary>
        public T GetAbComponent<T>() where T : AbstractComponent
        {
            foreach (var component in AbstractComponents)
            {
                if (component is T t)
                {
                    return t;
                }
            }

            return null;
        }

        /// <summary>
        /// Every component gets OnDestroy when the object is destroyed.
        /// </summary>
        protected virtual void OnDestroy()
        {
            foreach (var component in AbstractComponents)
            {
                component.OnDestroy();
            }
        }
    }
}
