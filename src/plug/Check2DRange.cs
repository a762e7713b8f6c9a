using UnityEngine;
using UnityEngine.Events;

namespace plug
{
    /// <summary>
    /// A trigger range: tells its owner of every collider that comes into its collider, stays in
    /// it and leaves it. Init makes its circle the given radius; an object with no collider gets
    /// a circle, other shapes keep their own size.
    /// </summary>
    public class Check2DRange : MonoBehaviour
    {
        private UnityAction<Collider2D> onEnter;
        private UnityAction<Collider2D> onStay;
        private UnityAction<Collider2D> onExit;

        public Collider2D rangeCollider { get; private set; }

        public void Init(float range, UnityAction<Collider2D> enter, UnityAction<Collider2D> exit = null)
        {
            Init(range, enter, null, exit);
        }

        public void Init(float range, UnityAction<Collider2D> enter, UnityAction<Collider2D> stay,
            UnityAction<Collider2D> exit)
        {
            onEnter = enter;
            onStay = stay;
            onExit = exit;
            rangeCollider = GetComponent<Collider2D>();
            if (rangeCollider == null)
            {
                rangeCollider = gameObject.AddComponent<CircleCollider2D>();
            }
            rangeCollider.isTrigger = true;
            SetRange(range);
        }

        /// <summary>
        /// Only a circle takes the range, as its radius.
        /// </summary>
        public void SetRange(float range)
        {
            if (rangeCollider is CircleCollider2D circle)
            {
                circle.radius = range;
            }
        }

        private void OnTriggerEnter2D(Collider2D col)
        {
            onEnter?.Invoke(col);
        }

        private void OnTriggerStay2D(Collider2D col)
        {
            onStay?.Invoke(col);
        }

        private void OnTriggerExit2D(Collider2D col)
        {
            onExit?.Invoke(col);
        }
    }
}
