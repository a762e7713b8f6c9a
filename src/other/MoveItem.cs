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
        /// The callback is cleared after it runs, so one Show fires its callback at most once.
        /// </summary>
        void MoveComplete()
        {
            gameObject.SetActive(false);
            onComplete?.Invoke();
            onComplete = null;
        }
    }
}
