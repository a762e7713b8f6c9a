/*
 * A sound effect clip played on one AudioSource given at construction, with that source's output
 * routed to the mixer group of audioThing.
 */
using UnityEngine;
using audio;

namespace data
{
    [System.Serializable]
    public class CursorAudioSourceClip : BaseAudioSourceClip
    {
        public CursorAudioSourceClip(AudioClip clip,AudioSource audioSource) : base(SoundType.Fx)
        {
            isLoop = false;
            Clip = clip;
            this.audioSource = audioSource;
            audioSource.outputAudioMixerGroup = audioThing.Group;
        }

        /// <summary>
        /// When the source's play position has reached the clip length, this just replays with the
        /// current clip, volume and pitch. Otherwise Play reassigns the clip and rolls a new volume
        /// and pitch.
        /// </summary>
        public virtual void PlayClip()
        {
            if (CantPlay)
                return;

            if (Clip.length <= audioSource.time)
            {
                audioSource.Play();
            }
            else
            {
                Play();
            }
        }

        /// <summary>
        /// Volume is either a random value in volumeRange or 1, multiplied by the priority volume.
        /// With a range of (0.5, 1) and a priority volume of 0.8, it lands between 0.4 and 0.8.
        /// </summary>
        protected virtual void Play()
        {
            audioSource.clip = Clip;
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

    }
}
