/*
 * Clip settings tagged with an id, which AudioInfo.GetAudioSettings compares exactly.
 */
using System;
using UnityEngine;

namespace WelbeVel.Audio
{
    [Serializable]
    public class SoundIdSettings : SoundClipSettings
    {
        public string id;
    }
}
