// Stand-in for Unity's audio mixer (UnityEngine.AudioModule, UnityEngine.Audio): AudioMixer and
// AudioMixerGroup. No sound is mixed: exposed parameters keep the values set on them, and the
// groups are found by their paths.
// In src/Resources a mixer is {"type": "UnityEngine.Audio.AudioMixer", "groupPaths": ["Master",
// "Master/Music", "Master/Fx"], "parameters": {"MusicVolume": 0}} (the parameters' start values);
// a mixer without a file has the one group "Master".
using System;
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        [SerializeField] List<string> groupPaths = new List<string> { "Master" };
        [SerializeField] Dictionary<string, float> parameters = new Dictionary<string, float>();
        [NonSerialized] List<AudioMixerGroup> groups;

        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name)) return false;
            parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            if (name != null && parameters.TryGetValue(name, out value)) return true;
            value = 0f;
            return false;
        }

        /// <summary>The groups whose path ("Master/Music") contains subPath, in the order the mixer lists them.</summary>
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            if (groups == null)
            {
                groups = new List<AudioMixerGroup>();
                foreach (string path in groupPaths)
                {
                    int slash = path.LastIndexOf('/');
                    groups.Add(new AudioMixerGroup { name = path.Substring(slash + 1), path = path });
                }
            }
            return groups.FindAll(g => string.IsNullOrEmpty(subPath) || g.path.IndexOf(subPath, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
        }
    }

    public class AudioMixerGroup : Object
    {
        [NonSerialized] internal string path;
    }
}
