using System;
using System.Collections.Generic;
using so;
using UnityEngine;
using UnityEngine.Audio;

namespace audio
{
    /// <summary>
    /// The audio settings of one AudioClipType (one entry of AudioSetting.AudioThings): the mixer
    /// group its sounds play through, the volume of each priority, and the pool of AudioSources its
    /// sounds are played on. The pooled sources live under AudioManager, which is kept across
    /// scenes; the pool and the group are play state, never saved with the asset.
    /// </summary>
    [Serializable]
    public class AudioThing
    {
        public AudioClipType audioClipType;

        /// <summary>
        /// Volume by priority (BaseAudioSourceClip.priority is the index); a priority past the end
        /// takes the last entry.
        /// </summary>
        public List<float> priorityVolumes = new List<float> { 1f };

        [NonSerialized] private AudioMixerGroup group;
        [NonSerialized] private readonly Stack<AudioSource> pool = new Stack<AudioSource>();
        [NonSerialized] private readonly Dictionary<BaseAudioSourceClip, AudioSource> clipSources = new Dictionary<BaseAudioSourceClip, AudioSource>();

        /// <summary>
        /// The group of AudioSetting's mixer named after the type ("Master/Fx/Boss",
        /// "Master/Music/BGM"); null when the mixer has none.
        /// </summary>
        public AudioMixerGroup Group
        {
            get
            {
                if (group == null)
                {
                    AudioMixer mixer = AudioSetting.Instance.AudioMixer;
                    AudioMixerGroup[] groups = mixer != null ? mixer.FindMatchingGroups(audioClipType.ToString()) : new AudioMixerGroup[0];
                    group = groups.Length > 0 ? groups[0] : null;
                }
                return group;
            }
        }

        public float GetVolumeByPriority(int priority)
        {
            if (priorityVolumes == null || priorityVolumes.Count == 0) return 1f;
            return priorityVolumes[Mathf.Clamp(priority, 0, priorityVolumes.Count - 1)];
        }

        /// <summary>
        /// A free source routed to Group: one from the pool, or a new one under AudioManager when
        /// the pool is empty (sources destroyed since they were pooled are dropped).
        /// </summary>
        public AudioSource PopAudioSource()
        {
            while (pool.Count > 0)
            {
                AudioSource pooled = pool.Pop();
                if (pooled != null)
                {
                    return pooled;
                }
            }

            var go = new GameObject($"{audioClipType}_AudioSource");
            go.transform.SetParent(AudioManager.Instance.transform);
            AudioSource source = go.AddComponent<AudioSource>();
            source.playOnAwake = false;
            source.outputAudioMixerGroup = Group;
            return source;
        }

        /// <summary>
        /// Takes a source back into the pool; one already there is not added twice.
        /// </summary>
        public void PushAudioSource(AudioSource source)
        {
            if (source == null || pool.Contains(source)) return;
            pool.Push(source);
        }

        /// <summary>
        /// The source that clip keeps between plays (a looping clip): the one it holds, else a new
        /// one from the pool, which it holds until PushBaseAudioSourceClip.
        /// </summary>
        public AudioSource PopBaseAudioSource(BaseAudioSourceClip clip)
        {
            if (clipSources.TryGetValue(clip, out AudioSource held) && held != null)
            {
                return held;
            }
            AudioSource source = PopAudioSource();
            clipSources[clip] = source;
            return source;
        }

        /// <summary>
        /// Stops the source clip holds and returns it to the pool; nothing when it holds none.
        /// </summary>
        public void PushBaseAudioSourceClip(BaseAudioSourceClip clip)
        {
            if (!clipSources.TryGetValue(clip, out AudioSource held)) return;
            clipSources.Remove(clip);
            if (held == null) return;
            held.Stop();
            PushAudioSource(held);
        }
    }
}
