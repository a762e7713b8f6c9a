using DG.Tweening;
using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// A villager held by the cult in level 1-5. Resume frees it: it gets up (Recover), then runs
    /// to runPoint (its camp) and is gone.
    /// </summary>
    public class KidnappedVillager : MonoBehaviour
    {
        [SerializeField] private Transform runPoint;
        [SerializeField] private float runSpeed = 4f;

        private Animator animator;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        /// <summary>
        /// A villager that has already run off stays gone.
        /// </summary>
        public void Resume()
        {
            if (!gameObject.activeInHierarchy) return;
            animator.PlayAnim(AnimaHash.state_Recover, RunAway);
        }

        private void RunAway()
        {
            Vector3 target = runPoint.position;
            var scale = transform.localScale;
            transform.localScale = new Vector3(Mathf.Abs(scale.x) * (target.x >= transform.position.x ? 1 : -1), scale.y, scale.z);
            animator.PlayAnim(AnimaHash.state_Walk);
            float time = Vector3.Distance(transform.position, target) / runSpeed;
            transform.DOMove(target, time).SetEase(Ease.Linear).OnComplete(() => gameObject.SetActive(false));
        }
    }
}
