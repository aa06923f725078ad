/*
 * Plays music and one-shot sounds through one lazily created AudioSource per SoundType, each
 * routed to the mixer group named after its type. It also keeps per-type volumes in PlayerPrefs.
 * Awake loads the AudioInfo asset that maps ids to clip settings. Start, given a MasterMixer,
 * calls Load, which sets the master volume on the AudioListener and pushes each stored type volume
 * into the mixer parameter of the same name. Calls that take a string id look up every setting
 * with that id for the type and play one at random. SetVolume clamps the volume, applies it and
 * saves at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using WelbeVel.Serialize;
using AudioType = UnityEngine.AudioType;

namespace WelbeVel.Audio
{
    public class AudioManager : Singleton<AudioManager>
    {
        public const string FileName = "Audio";
        /// <summary>
        /// Together with FileName this matches the Resources path "WelbeVel/Audio" used by
        /// LoadAudioInfo.
        /// </summary>
        public const string SavePath = "Assets/Resources/WelbeVel/";


        public AudioMixer MasterMixer;

        /// <summary>
        /// Filled in Awake. GetAudioSettings and every call that plays by id depend on it.
        /// </summary>
        private AudioInfo AudioInfo;

        /// <summary>
        /// Sources are created on first use by GetAudioSource. An entry whose source has been
        /// destroyed is replaced on the next request.
        /// </summary>
        private Dictionary<SoundType, AudioSource> AudioSources = new Dictionary<SoundType, AudioSource>();
        /// <summary>
        /// Not clamped. Load sets it and Save writes it.
        /// </summary>
        private float masterVolumes = 0;
        /// <summary>
        /// Stays empty when Start returns early without a mixer. In that case SetVolume finds no
        /// entry and does nothing, and GetVolume returns 1 for every type.
        /// </summary>
        private List<AudioVolume> AudioVolumes = new List<AudioVolume>();

        protected override void Awake()
        {
            base.Awake();
            // Loaded in Awake so that other components' Start methods can already play by id.
            AudioInfo = LoadAudioInfo();
        }

        protected void Start()
        {
            
            if (MasterMixer == null)
            {
                Debug.LogWarning("--------Unable To Load MasterMixer-----------");
                return;
            }
            
            Load();
        }

        public static AudioInfo LoadAudioInfo()
        {
            // Resources.Load returns null when no asset exists at the path. An empty AudioInfo is
            // then created, so lookups return empty lists instead of throwing. An asset of another
            // type at the path makes the cast throw.
            return (AudioInfo) Resources.Load("WelbeVel/" + FileName) ?? ScriptableObject.CreateInstance<AudioInfo>();
        }

        /// <summary>
        /// The GameObject is created at the scene root, named with the type plus "_Audio", for
        /// example "Music_Audio". It is not parented to the manager, which is why OnDestroy removes
        /// it explicitly.
        /// </summary>
        protected virtual AudioSource CreateAudioSource(string name)
        {
            GameObject sourceObject = new GameObject(name + "_Audio");
            sourceObject.transform.localPosition = Vector3.zero;
            AudioSource audioSource = sourceObject.AddComponent<AudioSource>();
            audioSource.playOnAwake = false;
            audioSource.bypassEffects = true;
            audioSource.bypassReverbZones = true;
            audioSource.bypassListenerEffects = true;
            // A spatialBlend of 0 makes playback fully 2D. The bypass flags skip effects on the
            // source, reverb zones and listener effects.
            audioSource.spatialBlend = 0;
            // The first mixer group matching the type's name is used; without a mixer or a match the
            // source plays unrouted.
            var groups = MasterMixer != null ? MasterMixer.FindMatchingGroups(name) : new AudioMixerGroup[0];
            audioSource.outputAudioMixerGroup = groups.Length > 0 ? groups[0] : null;
            return audioSource;
        }

        private void SetVolumeInMixer(string name, float volume)
        {
            if (MasterMixer != null)
            {
                // Maps the linear range 0 to 1 onto -80 to 0 dB. For example, 0.5 gives -40 dB,
                // and 0 gives -80 dB, which is effectively silent. The mixer needs an exposed
                // parameter with this name.
                MasterMixer.SetFloat(name, Mathf.Lerp(-80, 0, volume));
            }
        }

        private void SetVolume(string name, float volume)
        {
            // Values outside the range are clamped, for example 1.4 becomes 1. When no volume
            // entry has this name, nothing is applied or saved.
            volume = Mathf.Clamp01(volume);
            
           var audioVolume = AudioVolumes.Find(a => a.Name == name);
            if (audioVolume == null)
                return;
            
            audioVolume.Volume = volume;
            SetVolumeInMixer(audioVolume.Name, audioVolume.Volume);
            Save();
        }

        /// <summary>
        /// This neither clamps nor saves. The value is written only on the next Save.
        /// </summary>
        protected void SetMasterVolume(float volume)
        {
            masterVolumes = volume;
            AudioListener.volume = volume;
        }

        public float GetMasterVolume()
        {
            return masterVolumes;
        }

        public float GetVolume(SoundType soundType)
        {
            // Returns 1 when the type has no stored entry, which matches the default in
            // AudioVolume.
            var audioVolume = AudioVolumes.Find(a => a.Name == soundType.ToString());
            if (audioVolume == null)
                return 1f;
            
            return audioVolume.Volume;
        }

        public void SetVolume(SoundType soundType, float volume)
        {
            SetVolume(soundType.ToString(), volume);
        }

        
        public void PlayMusic(string id, float volume)
        {
            // An explicit volume given here replaces the one stored in the chosen setting.
            var audioSettings = GetAudioSettings(id, SoundType.Music);
            if (audioSettings.Count == 0)
                return;

            // The int overload of Random.Range excludes its upper bound, so the index always falls
            // between 0 and Count - 1.
            var audioClipIndex = Random.Range(0, audioSettings.Count);
            PlayMusic(audioSettings[audioClipIndex].AudioClip, volume);
        }

        public void PlayMusic(string id)
        {
            var audioSettings = GetAudioSettings(id, SoundType.Music);
            if (audioSettings.Count == 0)
                return;

            var audioClipIndex = Random.Range(0, audioSettings.Count);
            PlayMusic(audioSettings[audioClipIndex]);
        }

        public void PlayMusic(SoundIdSettings audioSettings)
        {
            PlayMusic(audioSettings.AudioClip, audioSettings.volume);
        }

        public void PlayMusic(AudioClip clip, float volume = 1)
        {
            var audioSource = GetAudioSource(SoundType.Music);
            // Asking for the clip already playing leaves playback and volume untouched, so the
            // track does not restart; a stopped track plays again.
            if (audioSource.clip == clip && audioSource.isPlaying)
                return;


            audioSource.volume = volume;
            audioSource.clip = clip;
            // Music always loops until StopMusic or StopAllSounds is called.
            audioSource.loop = true;
            audioSource.Play();
        }

        public void StopMusic()
        {
            var audioSource = GetAudioSource(SoundType.Music);
            audioSource.Stop();
        }

        public void StopAllSounds(bool ignoreMusic = false)
        {
            // Finds every active AudioSource in the scene, including those this manager did not
            // create. Looking up the music source creates it if it does not yet exist.
            var allAudioSources = FindObjectsOfType<AudioSource>();
            var music = GetAudioSource(SoundType.Music);
            foreach (var audioSource in allAudioSources)
            {
                if (audioSource == music && ignoreMusic)
                    continue;
                
                audioSource.Stop();
            }
        }

        /// <summary>
        /// audioClips must hold at least one clip. An empty array gives an index of 0, and reading
        /// it throws.
        /// </summary>
        public void PlayRandomOneShot(AudioClip[] audioClips, float volume = 1, SoundType soundType = SoundType.FX)
        {
            var audioIndex = Random.Range(0, audioClips.Length);
            PlayOneShot(audioClips[audioIndex], volume, soundType);
        }

        public void PlayOneShot(string id, SoundType soundType = SoundType.FX)
        {
            var audioSettings = GetAudioSettings(id, soundType);
            if (audioSettings.Count == 0)
                return;

            var audioClipIndex = Random.Range(0, audioSettings.Count);
            PlayOneShot(audioSettings[audioClipIndex], soundType);
        }

        public void PlayOneShot(SoundIdSettings audioSettings, SoundType soundType = SoundType.FX)
        {
            if (audioSettings == null || AudioSources == null)
                return;
            
            var audioSource = GetAudioSource(soundType);
            audioSource.PlayOneShot(audioSettings.AudioClip, audioSettings.volume);
        }

        public void PlayOneShot(SoundClipSettings soundClipSettings, SoundType soundType)
        {
            if (soundClipSettings == null || AudioSources == null)
                return;

            var audioSource = GetAudioSource(soundType);
            audioSource.PlayOneShot(soundClipSettings.AudioClip, soundClipSettings.volume);
        }

        public void PlayOneShot(AudioClip audioClip, float volume = 1, SoundType soundType = SoundType.FX)
        {
            if (audioClip == null || AudioSources == null)
                return;

            var audioSource = GetAudioSource(soundType);
            audioSource.PlayOneShot(audioClip, volume);
        }

        public List<SoundIdSettings> GetAudioSettings(string id, SoundType soundType = SoundType.FX)
        {
            return AudioInfo.GetAudioSettings(id, soundType);
        }

        /// <summary>
        /// Unity's overloaded null check treats a destroyed source as null, so it is recreated
        /// under the same key.
        /// </summary>
        public AudioSource GetAudioSource(SoundType soundType)
        {
            AudioSource audioSource = null;

            if (AudioSources.ContainsKey(soundType))
            {
                audioSource = AudioSources[soundType];
                if (audioSource == null)
                {
                    audioSource = CreateAudioSource(soundType.ToString());
                    AudioSources[soundType] = audioSource;
                    return audioSource;
                }

                return audioSource;
            }

            audioSource = CreateAudioSource(soundType.ToString());

            AudioSources.Add(soundType, audioSource);

            return audioSource;
        }

        protected virtual void OnDestroy()
        {
            // Each type's source GameObject is destroyed together with the manager.
            if (AudioSources == null)
                return;

            foreach (var source in AudioSources)
            {
                if (source.Value != null)
                    Destroy(source.Value.gameObject);
            }
        }

        /// <summary>
        /// Called when SetVolume changes a volume, so the change is kept.
        /// </summary>
        public virtual void Save()
        {
            PlayerPrefs.SetFloat("MasterVolumes", masterVolumes);
            // The whole list is stored as one XML string, and Load reads it back.
            PlayerPrefs.SetString("AudioVolumes", AudioVolumes.XmlSerializeToString());
        }

        public virtual void Load()
        {
            // The master volume defaults to 1 when nothing has been saved.
            masterVolumes = PlayerPrefs.GetFloat("MasterVolumes", 1);
            SetMasterVolume(masterVolumes);

            // When no string is stored, or deserializing it yields null, a default list is built.
            // The defaults are saved only after the first SetVolume.
            AudioVolumes = PlayerPrefs.GetString("AudioVolumes", string.Empty).XmlDeserializeFromString<List<AudioVolume>>() ??
                           CreateDefaultAudioVolumes();
            
            // Restores each stored type volume into its mixer parameter, using the same dB mapping
            // as SetVolume.
            foreach (var volume in AudioVolumes)
            {
                SetVolumeInMixer(volume.Name, volume.Volume);
            }
        }

        /// <summary>
        /// Builds one entry per SoundType name, each at volume 1. A list restored from PlayerPrefs
        /// keeps its saved entries, so a type missing from it is ignored by SetVolume.
        /// </summary>
        protected virtual List<AudioVolume> CreateDefaultAudioVolumes()
        {
            var audioVolumes = new List<AudioVolume>();
            var names = System.Enum.GetNames(typeof(SoundType));
            for (int i = 0; i < names.Length; i++)
            {
                var audioVolume = new AudioVolume();
                audioVolume.Name = names[i];
                audioVolumes.Add(audioVolume);
            }

            return audioVolumes;
        }

        /// <summary>
        /// Public fields with a default Volume of 1. Name must equal a SoundType name and the mixer
        /// parameter name.
        /// </summary>
        public class AudioVolume
        {
            public string Name;
            public float Volume = 1;
        }
    }
}
