// Stand-in for Unity's UnityEngine.AudioSource (UnityEngine.AudioModule): no sound is made, but the
// play state is kept. Play starts the clip and its time advances with the frames on unscaled time
// (times the pitch); a source that does not loop stops at the clip's end; Stop, Pause and UnPause
// change isPlaying; playOnAwake plays when the source becomes active and enabled.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public partial class AudioSource
    {
        static readonly List<AudioSource> sounding = new List<AudioSource>();

        [SerializeField] AudioClip m_Clip;
        [NonSerialized] bool playing;
        [NonSerialized] bool paused;
        [NonSerialized] float position;
        [NonSerialized] float delay;
        [NonSerialized] readonly List<float> oneShots = new List<float>();

        static AudioSource()
        {
            Engine.Updated += Tick;
            Engine.ResetDone += sounding.Clear;
        }

        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public AudioMixerGroup outputAudioMixerGroup { get; set; }

        /// <summary>The clip; a new clip stops what the source was playing.</summary>
        public AudioClip clip
        {
            get => m_Clip;
            set
            {
                if (ReferenceEquals(value, m_Clip)) return;
                m_Clip = value;
                if (playing) StopMain();
            }
        }

        /// <summary>True while the clip (or a one-shot, or a delayed start) is playing.</summary>
        public bool isPlaying => !paused && (playing || oneShots.Count > 0);

        /// <summary>The playback position in seconds; setting it seeks.</summary>
        public float time
        {
            get => position;
            set => position = m_Clip != null ? Mathf.Clamp(value, 0f, m_Clip.length) : 0f;
        }

        public void Play()
        {
            if (!CanPlay()) return;
            if (playing) position = 0f;
            delay = 0f;
            playing = m_Clip != null;
            paused = false;
            Track();
        }

        public void Stop()
        {
            StopMain();
            oneShots.Clear();
        }

        public void Pause()
        {
            if (playing || oneShots.Count > 0) paused = true;
        }

        public void UnPause()
        {
            paused = false;
        }

        internal override string Describe()
        {
            if (!isPlaying) return null;
            return playing ? "audio " + m_Clip.name + " playing" : "audio playing";
        }

        internal override void OnEngineActiveChanged(bool active)
        {
            if (active && playOnAwake && m_Clip != null) Play();
            else if (!active) Stop();
        }

        bool CanPlay()
        {
            if (isActiveAndEnabled) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }

        void StopMain()
        {
            playing = paused = false;
            position = delay = 0f;
        }

        void Track()
        {
            if (!sounding.Contains(this)) sounding.Add(this);
        }

        void Advance(float dt)
        {
            if (paused) return;
            float rate = Math.Abs(pitch);
            for (int i = oneShots.Count - 1; i >= 0; i--)
            {
                oneShots[i] -= dt * rate;
                if (oneShots[i] <= 0f) oneShots.RemoveAt(i);
            }
            if (!playing) return;
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f) return;
                dt = -delay;
                delay = 0f;
            }
            position += dt * rate;
            float length = m_Clip != null ? m_Clip.length : 0f;
            if (position < length) return;
            if (loop && length > 0f) position %= length;
            else StopMain();
        }

        static void Tick()
        {
            float dt = Time.unscaledDeltaTime;
            foreach (AudioSource s in sounding.ToArray())
            {
                if (Object.IsAlive(s)) s.Advance(dt);
                if (!Object.IsAlive(s) || (!s.playing && s.oneShots.Count == 0)) sounding.Remove(s);
            }
        }
    }
}
