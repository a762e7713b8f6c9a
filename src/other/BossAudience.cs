using game;
using UnityEngine;

namespace other
{
    /// <summary>
    /// The crowd watching the level 2-5 boss fight. In the challenge there is no show to watch:
    /// when the first wave comes (ChallengeWaveChange) the crowd starts up (Surprise), leaves
    /// (Leave) and is gone.
    /// </summary>
    public class BossAudience : MonoBehaviour
    {
        private Animator animator;

        private void Awake()
        {
            animator = GetComponent<Animator>();
        }

        public void ChallengeWaveChange()
        {
            animator.PlayAnim(AnimaHash.state_Surprise, () =>
            {
                animator.PlayAnim(AnimaHash.state_Leave, () => gameObject.SetActive(false));
            });
        }
    }
}
