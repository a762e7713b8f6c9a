using data;
using other;
using UnityEngine;
using UnityEngine.Events;

namespace audio
{
    /// <summary>
    /// Kept across scenes: plays the background music on its own AudioSource (BGM type, so routed
    /// to the BGM group of AudioSetting's mixer) and hosts the delayed and waited calls of the
    /// sound effects, whose pooled AudioSources sit under it. A fade started before a scene change
    /// goes on in the next scene.
    /// </summary>
    public class AudioManager : KeepMonoSingleton<AudioManager>
    {
        private MusicAudioSourceClip bgm;

        protected override void KeepInit()
        {
            base.KeepInit();
            var bgmSource = gameObject.AddComponent<AudioSource>();
            bgmSource.playOnAwake = false;
            bgm = new MusicAudioSourceClip(bgmSource);
        }

        /// <summary>
        /// Starts clip on the music source from silence and fades it up over fadeTime seconds;
        /// what was playing there is replaced.
        /// </summary>
        public void FadeInBgm(AudioClip clip, float fadeTime = 2f, UnityAction onComplete = null)
        {
            bgm.FadeInBgm(clip, fadeTime, onComplete);
        }

        /// <summary>
        /// Fades the music to silence over fadeTime seconds, then stops it.
        /// </summary>
        public void FadeOutBgm(float fadeTime, UnityAction onComplete = null)
        {
            bgm.FadeOutBgm(fadeTime, onComplete);
        }

        /// <summary>
        /// Fades the music's volume to target without stopping it.
        /// </summary>
        public void BgmVolumeFade(float target, float fadeTime)
        {
            bgm.BgmVolumeFade(target, fadeTime);
        }
    }
}
