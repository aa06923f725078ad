// Stand-in for the Unity engine's UnityEngine.Audio: AudioMixer with named groups and exposed parameters.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly List<AudioMixerGroup> _groups = new List<AudioMixerGroup>();
        readonly Dictionary<string, float> _parameters = new Dictionary<string, float>();

        /// <summary>
        /// Host side: a mixer holding one group per path given ("Master", "Master/Music", ...); a
        /// group's name is the last segment of its path.
        /// </summary>
        public static AudioMixer Create(params string[] groupPaths)
        {
            AudioMixer mixer = new AudioMixer();
            foreach (string path in groupPaths)
            {
                AudioMixerGroup group = new AudioMixerGroup();
                group.name = path.Substring(path.LastIndexOf('/') + 1);
                group.path = path;
                group.audioMixer = mixer;
                mixer._groups.Add(group);
            }
            return mixer;
        }

        // The groups whose path contains subPath, in creation order; none gives an empty array.
        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            return _groups.FindAll(g => g.path.Contains(subPath)).ToArray();
        }

        // Every parameter counts as exposed.
        public bool SetFloat(string name, float value)
        {
            _parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return _parameters.TryGetValue(name, out value);
        }
    }

    public class AudioMixerGroup : Object
    {
        internal string path;
        public AudioMixer audioMixer { get; internal set; }
    }
}
