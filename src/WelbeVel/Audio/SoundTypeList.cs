/*
 * A serializable entry pairing one SoundType with its id-tagged clip settings, which AudioInfo
 * searches by type.
 */
using System;
using UnityEngine;

namespace WelbeVel.Audio
{
    [Serializable]
    public class SoundTypeList
    {
        public SoundType SoundType;
        public SoundIdSettings[] AudioSettings;
    }
}
