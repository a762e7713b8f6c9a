using tool;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    /// <summary>
    /// Moves its object once along a point path and then hides itself. A later Show replaces the
    /// stored callback.
    /// </summary>
    public class MoveItem : MonoBehaviour
    {
        UnityAction onComplete;

        public void Show(float speed, Vector3[] curvePoints, UnityAction OnComplete = null)
        {
            gameObject.SetActive(true);
            // It starts at the first point, so curvePoints must have at least one element.
            transform.position = curvePoints[0];
            onComplete = OnComplete;
            this.PointsMove(speed, curvePoints, MoveComplete);
        }

        /// <summary>
        /// The callback is taken and cleared before it runs, so it fires at most once and a Show
        /// made from it keeps its own callback.
        /// </summary>
        void MoveComplete()
        {
            gameObject.SetActive(false);
            UnityAction callback = onComplete;
            onComplete = null;
            callback?.Invoke();
        }
    }
}
