// Stand-in for the Unity engine's media and built-in components (audio, animation, particles, canvas group, camera, 2D collider) as plain state; nothing renders or sounds.
using UnityEngine.Audio;

namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        ACC = 1,
        AIFF = 2,
        IT = 10,
        MOD = 12,
        MPEG = 13,
        OGGVORBIS = 14,
        S3M = 17,
        WAV = 20,
        XM = 21,
        XMA = 22,
        VAG = 23,
        AUDIOQUEUE = 24
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool bypassEffects { get; set; }
        public bool bypassReverbZones { get; set; }
        public bool bypassListenerEffects { get; set; }
        public float spatialBlend { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool isPlaying { get; private set; }
        // The last clip given to PlayOneShot, for the host to look at.
        public AudioClip lastOneShot { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop here, even for a clip that does not loop; in Unity it
        /// turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = clip != null; }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        /// <summary>
        /// volumeScale is ignored here; Unity scales the one-shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public struct AnimatorStateInfo
    {
        internal float m_NormalizedTime;

        public float normalizedTime { get { return m_NormalizedTime; } }
    }

    // One state one second long; its normalized time runs by speed * Time.deltaTime each frame while enabled and active.
    public sealed class Animator : Behaviour
    {
        internal float m_NormalizedTime;

        public float speed { get; set; } = 1f;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored here, so every layer reports the same time; Unity reads the
            // state of the given layer.
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_NormalizedTime = m_NormalizedTime;
            return info;
        }
    }

    // The legacy Animation component.
    public sealed class Animation : Behaviour
    {
        public bool playAutomatically { get; set; } = true;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// This always returns true; Unity returns false when there is no default clip to play.
        /// </summary>
        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public void Stop() { isPlaying = false; }

        /// <summary>
        /// This does nothing here; Unity rewinds all animations to their start.
        /// </summary>
        public void Rewind()
        {
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
        public float time { get; set; }
        public float startDelay { get; set; }
        public bool isPlaying { get; private set; }
        public float duration { get; private set; } = 5f;
        public MainModule main { get { return new MainModule(this); } }

        // The main module's view of its system: setting duration sets the system's.
        public struct MainModule
        {
            readonly ParticleSystem m_System;

            internal MainModule(ParticleSystem system) { m_System = system; }

            public float duration { get { return m_System.duration; } set { m_System.duration = value; } }
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.isPlaying = true;
            }
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem system in Systems(withChildren))
            {
                system.isPlaying = false;
            }
        }

        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    // Screen and world coordinates are the same here.
    public sealed class Camera : Behaviour
    {
        // The first enabled camera tagged "MainCamera" on an active object.
        public static Camera main
        {
            get
            {
                foreach (Object o in Engine.AllObjects(typeof(Camera)))
                {
                    Camera camera = (Camera)o;
                    if (camera.enabled && camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Collider2D : Behaviour
    {
    }
}
