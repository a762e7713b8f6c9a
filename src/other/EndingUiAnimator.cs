/*
 * Plays the ending sequence as the animator chain Enter → Stage_1 → Stage_2 → Stage_3 → Stage_4,
 * with each state's animation completion moving to the next. StartEnding begins the chain and
 * plays the island sound. Entering Stage_2 fades in the ending music over 3 s, and entering
 * Stage_4 starts the rolling on the ending panel. Init must be called first, because CurState
 * forwards to the controller it creates.
 */
using UnityEngine;
using UnityEngine.Events;
using audio;
using data;
using game;
using game.Other;
using ui;

namespace other
{
    public class EndingUiAnimator : MonoBehaviour, IAnimatorController,IPlug
    {
        [SerializeField]
        AudioClip clip;

        EndingUiAnimatorController animatorController;

        public EndingUiState CurState
        {
            get { return animatorController.CurState; }
            set { animatorController.SetAnim(value); }
        }

        public void Init()
        {
            animatorController = new EndingUiAnimatorController(this);
        }

        #region event
        public void StartEnding()
        {
            CurState = EndingUiState.Enter;
           
            Level_Audio_Level_5_3.Instance.Level_5_3_BossShow_End_Island_Fx.PlayClip();
        }

        public void StartRolling()
        {
            SingletonPanel<EndingUi_Anim_Panel>.Instance.StartRolling();
        }

        public void PlayAudio(float time)
        {
            // Fades in the serialized clip as background music over the given number of seconds.
            Mono_Singleton<AudioManager>.Instance.FadeInBgm(clip, time, null);
        }

        public void StopAudio(float time)
        {
            Mono_Singleton<AudioManager>.Instance.FadeOutBgm(time, null);

        }

        #endregion

        #region AnimatorEvent
        public void AnimatorStateEnter()
        {
        }

        public void AnimatorStateComplete()
        {
            // Stage_4 has no case here, so its completion leaves the sequence in Stage_4.
            switch (CurState)
            {
                case EndingUiState.Enter:
                    CurState = EndingUiState.Stage_1;
                    break;
                case EndingUiState.Stage_1:
                    CurState = EndingUiState.Stage_2;
                    PlayAudio(3);
                    break;
                case EndingUiState.Stage_2:
                    CurState = EndingUiState.Stage_3;
                    break;
                case EndingUiState.Stage_3:
                    CurState = EndingUiState.Stage_4;
                    StartRolling();
                    break;
            }
        }
        #endregion
    }
}
