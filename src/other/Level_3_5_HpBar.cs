/*
 * Shows and hides a singleton boss health bar that starts inactive. Show and hide both move the
 * bar to the boss's "HpBar" UI point at frame end, activate it, play a stage-numbered animator
 * clip and store a callback. When AnimComplete runs, isShow decides whether the bar turns off, and
 * then the stored callback runs. Disable turns the bar off and drops any pending callback.
 */
using Enemy;
using UnityEngine;
using UnityEngine.Events;

namespace other
{
    public class Level_3_5_HpBar : Mono_Singleton<Level_3_5_HpBar>
    {
        [SerializeField] Animator animator;
        private UnityAction animCompleteCallback;
        private bool isShow;

        protected override void Awake()
        {
            base.Awake();

            gameObject.SetActive(false);
        }

        public void ShowHpBar(BaseEnemy boss, int state, UnityAction action)
        {
            isShow = true;

            Mono_Extend.FrameEndExecute(boss, () =>
            {
                transform.position = boss.uiPoint.Find("HpBar").transform.position;
            });

            gameObject.SetActive(true);
            // The state is zero-based: state 0 plays "Stage_1_Show".
            animator.Play(Animator.StringToHash($"Stage_{state + 1}_Show"), 0);
            animCompleteCallback = action;
        }

        public void HideHpBar(BaseEnemy boss, int state, UnityAction action)
        {
            isShow = false;

            Mono_Extend.FrameEndExecute(boss, () =>
            {
                transform.position = boss.uiPoint.Find("HpBar").transform.position;
            });
            // The bar is activated for a hide as well, so the hide clip can play before
            // AnimComplete turns it off.
            gameObject.SetActive(true);
            animator.Play(Animator.StringToHash($"Stage_{state + 1}_Hide"), 0);
            animCompleteCallback = action;
        }


        public void Disable()
        {
            gameObject.SetActive(false);
            // Clearing the callback means a later AnimComplete invokes nothing.
            animCompleteCallback = null;
        }


        private void AnimComplete()
        {
            // The callback is taken and cleared before it runs, and after a hide the bar is turned
            // off first, so a show or hide started from the callback keeps its own clip and callback.
            UnityAction callback = animCompleteCallback;
            animCompleteCallback = null;
            if (!isShow)
            {
                gameObject.SetActive(false);
            }
            callback?.Invoke();
        }
    }
}
