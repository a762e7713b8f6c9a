/*
 * An animated line effect that Init hides and PlayRandom shows, playing one of two animator states
 * from the start.
 */
using game;
using UnityEngine;

namespace other
{
    public class DeathLine : MonoBehaviour
    {
        #region ui
        protected Animator animator;

        #endregion

        #region Init
        public void Init()
        {
            animator = GetComponent<Animator>();
            gameObject.SetActive(false);
        }
        #endregion

        #region action
        public void PlayRandom()
        {
            gameObject.SetActive(true);

            // The integer form of Random.Range excludes its upper bound, so mode is 1 or 2, giving
            // "Mode_1" or "Mode_2".
            var mode = Random.Range(1, 3);
            animator.Play(string.Format("Mode_{0}", mode), 0, 0);
        }
        #endregion
    }
}
