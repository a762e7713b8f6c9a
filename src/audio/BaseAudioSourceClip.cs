using System;
using so;
using UnityEngine;

namespace audio
{
    /// <summary>
    /// One sound as the data assets hold it: the clip, its AudioClipType (which AudioThing, and so
    /// which mixer group and source pool, it plays through), a priority that picks the AudioThing's
    /// volume, and optional random volume and pitch ranges. The AudioSource it plays on is taken
    /// at play time; the fields marked NonSerialized are play state and never saved with an asset.
    /// </summary>
    [Serializable]
    public abstract class BaseAudioSourceClip
    {
        public AudioClipType audioClipType;
        public AudioClip Clip;
        public bool isLoop;

        /// <summary>
        /// Index into the AudioThing's priority volumes (0 is the first).
        /// </summary>
        public int priority;

        /// <summary>
        /// When set, each play scales the priority volume by a random factor within volumeRange.
        /// </summary>
        public bool randomVolume;
        public Vector2 volumeRange = new Vector2(0.8f, 1f);

        /// <summary>
        /// When set, each play takes a random pitch within pitchRange; otherwise the pitch is 1.
        /// </summary>
        public bool randomPitch;
        public Vector2 pitchRange = new Vector2(0.9f, 1.1f);

        [NonSerialized] protected readonly SoundType soundType;

        /// <summary>
        /// The source of the latest play (a subclass may keep a fixed one).
        /// </summary>
        [NonSerialized] protected AudioSource audioSource;

        /// <summary>
        /// True from a play until StopClip.
        /// </summary>
        [NonSerialized] protected bool playing;

        protected BaseAudioSourceClip(SoundType soundType)
        {
            this.soundType = soundType;
        }

        /// <summary>
        /// The AudioSetting entry for audioClipType, looked up at each use, so a type set after
        /// construction (MusicAudioSourceClip sets BGM) is followed.
        /// </summary>
        protected AudioThing audioThing => AudioSetting.Instance.AudioThings.Find(thing => thing.audioClipType == audioClipType);

        public virtual AudioClip randomClip => Clip;

        /// <summary>
        /// Nothing plays outside play mode or without a clip.
        /// </summary>
        public virtual bool CantPlay => !Application.isPlaying || Clip == null;

        /// <summary>
        /// Plays randomClip once on a source taken from the AudioThing's pool.
        /// </summary>
        protected virtual void OnPlay()
        {
            playing = true;
            audioSource = audioThing.PopAudioSource();
            audioSource.clip = randomClip;
            audioSource.loop = isLoop;
            audioSource.volume = audioThing.GetVolumeByPriority(priority);
            audioSource.pitch = 1;
            audioSource.Play();
        }

        /// <summary>
        /// Loads the clip ahead of its first play: it is started on a pooled source and at once
        /// stopped and handed back, so no sound is left playing.
        /// </summary>
        public virtual void PreLoad()
        {
            if (Clip == null) return;
            AudioSource source = audioThing.PopAudioSource();
            source.clip = Clip;
            source.Play();
            AudioSourcedDead(source);
        }

        /// <summary>
        /// Stops the latest play; a pooled source goes back to the pool through the wait its play
        /// started.
        /// </summary>
        public void StopClip()
        {
            playing = false;
            if (audioSource != null)
            {
                audioSource.Stop();
            }
        }

        public virtual void PauseClip()
        {
            if (audioSource != null)
            {
                audioSource.Pause();
            }
        }

        public virtual void UnPauseClip()
        {
            if (audioSource != null)
            {
                audioSource.UnPause();
            }
        }

        /// <summary>
        /// True while the source still plays (a paused source counts as stopped, as isPlaying has it).
        /// </summary>
        protected bool IsAudioAlive(AudioSource source)
        {
            return source != null && source.isPlaying;
        }

        /// <summary>
        /// Stops the source and returns it to the AudioThing's pool. When it was the latest play's
        /// source, the clip lets go of it, so a later StopClip cannot stop what another clip plays
        /// on it.
        /// </summary>
        protected void AudioSourcedDead(AudioSource source)
        {
            if (source == null) return;
            if (source == audioSource) audioSource = null;
            source.Stop();
            audioThing.PushAudioSource(source);
        }
    }
}
