using System.Collections;
using UnityEngine;

namespace item
{
    /// <summary>
    /// Drives the Animator of an FxPlayer: loads an effect's controller, tells the player when it
    /// starts and, for a clip that does not loop, when it has played through.
    /// </summary>
    public class FxAnimController
    {
        private readonly FxPlayer fxPlayer;
        private readonly Animator animator;
        private Coroutine waitCoroutine;

        public FxAnimController(FxPlayer fxPlayer)
        {
            this.fxPlayer = fxPlayer;
            animator = fxPlayer.GetComponent<Animator>();
        }

        /// <summary>
        /// The controller's default state plays from its start; a wait left from the effect played
        /// before is dropped.
        /// </summary>
        public void ReloadAnimator(RuntimeAnimatorController controller)
        {
            animator.runtimeAnimatorController = controller;
            if (waitCoroutine != null)
            {
                fxPlayer.StopCoroutine(waitCoroutine);
            }

            waitCoroutine = fxPlayer.StartCoroutine(WaitClipComplete());
            fxPlayer.AnimatorStateEnter();
        }

        private IEnumerator WaitClipComplete()
        {
            // The new controller is taken up at the animator's next update, so the clip is read
            // at the end of the frame.
            yield return new WaitForEndOfFrame();
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            if (info.loop)
            {
                waitCoroutine = null;
                yield break;
            }

            yield return new WaitForSeconds(info.length);
            waitCoroutine = null;
            fxPlayer.AnimatorStateComplete();
        }
    }
}
