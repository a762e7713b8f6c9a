/*
 * A sound effect that draws a fresh AudioSource from audioThing for each play, so plays can
 * overlap, and picks a clip at random from Clip and clipList. PlayClip keeps a 0.1 second gap
 * between plays. Play then starts the sound and asks AudioManager to call AudioSourcedDead for
 * that source once it is no longer alive.
 */
using System;
using System.Collections.Generic;
using audio;
using DG.Tweening;
using other;
using UnityEngine;
using Random = UnityEngine.Random;

namespace data
{

    [System.Serializable]
    public class FxAudioSourceClip : BaseAudioSourceClip
    {
        /// <summary>
        /// Not serialized, so a deserialized copy starts with no cooldown.
        /// </summary>
        [NonSerialized]
        private bool isMinCd = false;

        public bool IsMinCd
        {
            get => isMinCd;
            set => isMinCd = value;
        }

        [SerializeField] public List<AudioClip> clipList;
        /// <summary>
        /// Int Random.Range excludes its maximum, so the index runs from 0 to Count, and each list
        /// slot and Clip have equal odds. Index Count and null slots both give Clip. With 3 list
        /// clips, index 3 gives Clip one time in 4; an empty list always gives Clip.
        /// </summary>
        public override AudioClip randomClip
        {
            get
            {
                if (clipList == null)
                {
                    return Clip;
                }
                else
                {
                    int index = Random.Range(0, clipList.Count + 1);

                    if (index == clipList.Count)
                        return Clip;
                    else if (clipList[index] != null)
                        return clipList[index];
                    else
                        return Clip;
                }
            }
        }

        public FxAudioSourceClip() : base(SoundType.Fx)
        {
            clipList = new List<AudioClip>();
        }

        public FxAudioSourceClip(AudioClip clip) : base(SoundType.Fx)
        {
            clipList = new List<AudioClip>();
            isLoop = false;
            Clip = clip;
        }

        /// <summary>
        /// The copy shares the source's clipList object rather than copying its contents.
        /// </summary>
        public FxAudioSourceClip(FxAudioSourceClip clip) : base(SoundType.Fx)
        {
            clipList = new List<AudioClip>();
            audioClipType = clip.audioClipType;
            isLoop = false;
            Clip = clip.Clip;
            clipList = clip.clipList;
        }
        
        private float minTime = 0.1f;
        /// <summary>
        /// Calls made within 0.1 seconds of an accepted one are dropped. The flag is set before
        /// playing and cleared by AudioManager after minTime.
        /// </summary>
        public virtual void PlayClip()
        {
            if (CantPlay||IsMinCd)
                return;

            IsMinCd = true;
            AudioManager.Instance.DelayExecute(minTime, () => { IsMinCd = false; });

            Play();
        }
        /// <summary>
        /// Each call replaces audioSource with a newly popped source, so that field only refers to
        /// the latest play.
        /// </summary>
        protected override void OnPlay()
        {
            playing = true;
            audioSource = audioThing.PopAudioSource();
            audioSource.clip = randomClip;
            audioSource.loop = false;
            
            if (randomVolume)
            {
                audioSource.volume =Random.Range(volumeRange.x,volumeRange.y) * audioThing.GetVolumeByPriority(priority);
            }
            else
            {
                audioSource.volume = 1 * audioThing.GetVolumeByPriority(priority);
            }

            if (randomPitch)
            {
                audioSource.pitch = Random.Range(pitchRange.x,pitchRange.y);
            }
            else
            {
                audioSource.pitch = 1;
            }

            audioSource.Play();
        }

        /// <summary>
        /// The source is copied to a local before the wait, so a later play that overwrites
        /// audioSource does not change which source is reported dead.
        /// </summary>
        protected virtual void Play()
        {
            OnPlay();
            var tempAudioSource = audioSource;
            AudioManager.Instance.WaitExecute(()=>!IsAudioAlive(tempAudioSource),()=>AudioSourcedDead(tempAudioSource));

        }

        /// <summary>
        /// Fades only the latest play's source to silence over 0.5 seconds, then stops it.
        /// </summary>
        public void FadeComplete()
        {
            audioSource.DOFade(0, 0.5f).onComplete = StopClip;
        }
    }
}
