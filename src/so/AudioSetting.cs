/*
 * Holds the audio mixer and one AudioThing per AudioClipType value; the asset is reached through
 * the lazily loaded Instance of its base class.
 */
using System.Collections.Generic;
using audio;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Rendering;

namespace so
{
    [CreateAssetMenu(fileName = "new AudioSetting", menuName = "Data/AudioSetting", order = 10)]
    public class AudioSetting : SingletonSo<AudioSetting>
    {
        public AudioMixer AudioMixer;
        public List<AudioThing> AudioThings;

        /// <summary>
        /// Adds one entry for each AudioClipType value, in the order Enum.GetValues returns them,
        /// so a newly created asset starts with every clip type listed.
        /// </summary>
        public AudioSetting()
        {
            AudioThings = new List<AudioThing>();
            foreach (AudioClipType value in System.Enum.GetValues(typeof(AudioClipType)))
            {
                AudioThing audioThing = new AudioThing() {audioClipType = value};
                AudioThings.Add(audioThing);
            }
        }
    }
}
