/*
 * A ScriptableObject that holds one SoundTypeList per SoundType, each carrying id-tagged clip
 * settings. It returns every setting that matches an id within a given type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Audio
{
    public class AudioInfo : ScriptableObject
    {
        public SoundTypeList[] soundTypeList;

        /// <summary>
        /// Builds one entry per SoundType name and sets its SoundType from the loop index. This is
        /// correct only while the enum values run 0, 1, 2 and so on in declaration order. The
        /// entries are built only when the array is still null.
        /// </summary>
        AudioInfo()
        {
            if (soundTypeList == null)
            {
                var names = System.Enum.GetNames(typeof(SoundType));
                System.Array.Resize(ref soundTypeList, names.Length);

                for (var i = 0; i < names.Length; i++)
                {
                    var list = new SoundTypeList();
                    list.SoundType = (SoundType) i;
                    soundTypeList[i] = list;
                }
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when the type has no entry or no settings. Settings
        /// that share an id are all returned, and callers pick one of them at random.
        /// </summary>
        public List<SoundIdSettings> GetAudioSettings(string id, SoundType soundType)
        {
            var matches = new List<SoundIdSettings>();
            // Only the first entry with this SoundType is searched.
            var audioTypeList = System.Array.Find(soundTypeList, s => s.SoundType == soundType);
            if (audioTypeList == null)
                return matches;

            if (audioTypeList.AudioSettings == null)
                return matches;

            foreach (var setting in audioTypeList.AudioSettings)
            {
                if (setting.id == id)
                    matches.Add(setting);
            }

            return matches;
        }
    }
}
