/*
 * Pairs a scene name with an array of id-tagged clip settings.
 */
using UnityEngine;

namespace WelbeVel.Audio
{
    public class SceneAudio
    {
        public string SceneName;
        public SoundIdSettings[] AudioSettings;
    }
}
