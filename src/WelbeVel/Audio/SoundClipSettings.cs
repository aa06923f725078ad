/*
 * A serializable clip with a playback volume that the Inspector slider limits to 0 to 1,
 * defaulting to 1.
 */
using System;
using UnityEngine;

namespace WelbeVel.Audio
{
    [Serializable]
    public class SoundClipSettings
    {
        public AudioClip AudioClip;
        [Range(0, 1)]
        public float volume = 1;
    }
}
