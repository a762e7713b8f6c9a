/*
 * Runs the ending sequence. StartEnding shows the panel and starts the animator, and StartRolling
 * scrolls the credits panel. When the scroll ends, the next button becomes usable and a timer is
 * set to go back to the level map. BackToMap can be reached from either the button or the timer;
 * it fades the audio and the thanks text, then loads the map scene, and the isBack flag keeps this
 * to a single run.
 */
using DG.Tweening;
using game.manager;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using other;

namespace ui
{
    public class EndingUi_Anim_Panel : SingletonPanel<EndingUi_Anim_Panel>
    {
        public override LayerType TargetLayerType => LayerType.StaticUi;

        private RectTransform rollingRect;
        private EndingUiAnimator animator;
        UiEvent next;
        RectTransform thanks;
        float autoBack = 5;
        bool isBack = false;

        public EndingUi_Anim_Panel(Transform trans) : base(trans)
        {
            rollingRect = trans.Find("RollingPanel").GetComponent<RectTransform>();
            thanks = rollingRect.Find("Thanks").GetComponent<RectTransform>();
            animator = trans.GetComponent<EndingUiAnimator>();
            animator.Init();
            next = trans.Find("NextBtn").GetComponent<UiEvent>();
            // The button is wired here but stays disabled until the scroll completes.
            next.clickAction = BackToMap;
            next.enabled = false;
            isBack = false;
            ChangeFadeTime(3);
        }

        public static EndingUi_Anim_Panel Load()
        {
            return Create(so.SingletonSo<data.RefrenceSO>.Instance.EndingUi_Anim_PanelObj);
        }

        public void StartEnding()
        {
            Show();
            animator.StartEnding();
            GameUi_GameDataPanel.Instance.LockSpeedChange(false);
        }

        public void StartRolling()
        {
            // DOTween moves the credits up to anchored Y 3332 over 60 seconds, and Complete runs
            // when the tween ends.
            rollingRect.DOAnchorPosY(3332, 60).onComplete = Complete;
        }

        void Complete()
        {
            next.enabled = true;
            // Goes back on its own after autoBack (5) seconds if the button is not clicked first.
            GameManager.Instance.DelayExecute(autoBack, BackToMap);
        }

        void BackToMap()
        {
            // Stops a second run when both the button and the delayed call reach this method.
            if (isBack) return;
            isBack = true;
            animator.StopAudio(2.5f);
            FadeThanks(2.5f);
            // The scene change waits 3 seconds, after the 2.5-second fades have ended.
            GameManager.Instance.DelayExecute(3, GameManager.Instance.ToLevelMapScene);
        }

        void FadeThanks(float time)
        {
            var text = thanks.GetComponent<TextMeshProUGUI>();
            var f1 = thanks.Find("Flower_1").GetComponent<Image>();
            var f2 = thanks.Find("Flower_2").GetComponent<Image>();
            text.DOFade(0, time);
            f1.DOFade(0, time);
            f2.DOFade(0, time);
        }

        public void HidePanel()
        {
            // Moves the panel by world position to y -1080 rather than calling Hide.
            rectTransform.transform.position = new Vector3(0, -1080, 0);
        }
    }
}
