/*
 * Background music on one AudioSource given at construction, set to loop and routed to the mixer
 * group of audioThing. Playback, pausing and the fade helpers all act on that single source
 * through DOTween volume fades.
 */
using System;
using System.Runtime.CompilerServices;
using audio;
using DG.Tweening;
using other;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;

namespace data
{

    [System.Serializable]
    public class MusicAudioSourceClip : BaseAudioSourceClip
    {
        public MusicAudioSourceClip(AudioSource audioSource) : base(SoundType.Music)
        {
            isLoop = true; 
            this.audioSource = audioSource;
            this.audioClipType = AudioClipType.BGM;
            audioSource.outputAudioMixerGroup = audioThing.Group;
        }   

        public virtual void PlayClip()
        {
            if (CantPlay)
                return;

            Play();
        }

        protected virtual void Play()
        {
            playing = true;
            audioSource.clip = Clip;
            audioSource.loop = isLoop;
            audioSource.volume=1 * audioThing.GetVolumeByPriority(priority);
            audioSource.Play();
        }

        /// <summary>
        /// PlayClip sets the priority-scaled volume, which is then forced to 0 so the fade starts
        /// from silence. The fade rises to 1 over fadeTime, and onComplete runs after it ends.
        /// </summary>
        public void FadeInBgm(AudioClip clip,float fadeTime, UnityAction onComplete=null)
        {
            Clip = clip;
            PlayClip();
            audioSource.volume=0;
            audioSource.DOFade(1,fadeTime).onComplete += ()=> onComplete?.Invoke();
        }

        /// <summary>
        /// Stops the clip only once the fade to 0 completes, then runs onComplete.
        /// </summary>
        public void FadeOutBgm(float fadeTime,UnityAction onComplete = null)
        {
            audioSource.DOFade(0, fadeTime).onComplete += () =>
            {
                StopClip();
                onComplete?.Invoke();
            };
        }

        public void BgmVolumeFade(float target,float fadeTime)
        {
            audioSource.DOFade(target,fadeTime);
        }
        /// <summary>
        /// Pausing happens after a 0.5 second fade to 0. UnPauseClip fades to 1 over 0.5 seconds
        /// and unpauses when that fade ends.
        /// </summary>
        public override void PauseClip()
        {
            audioSource.DOFade(0, 0.5f).onComplete = () => audioSource.Pause();
        }
        
        public override void UnPauseClip()
        {
            audioSource.DOFade(1, 0.5f).onComplete = () => audioSource.UnPause();
        }
    }
}
