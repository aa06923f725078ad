using UnityEngine;


/// <summary>
/// Handles Particles & effects
/// </summary>
public class ParticleCollection : MonoBehaviour
{

    [SerializeField]
    [Header("Override Duration for all the particle systems")]
    private float _overrideDuration = 0;
    [SerializeField]
    [Header("Override Start Delay  for all the particle systems")]
    private float _overrideStartDelay = 0;

    [SerializeField]
    [Header("Partciles")]
    private ParticleData[] _particles;

    [SerializeField]
    [Header("Random Start Delay")]
    private Randomize _randomStartDelay;

    [Header("Random Durations")]
    [SerializeField]
    private Randomize _randomDuration;

    void Awake()
    {
        OverrideValues();
    }

    void Start()
    {
        PlayAllParticles();
    }

    /// <summary>
    /// Start playing all the particles
    /// </summary>
    public void PlayAllParticles()
    {
        for (int i = 0; i < _particles.Length; i++)
        {
            _particles[i].Play();
        }
    }

    /// <summary>
    /// Reset the values to the custom overrides
    /// </summary>
    public void OverrideValues()
    {
        // Declared outside the loop, so a value set for one particle carries to the next if
        // nothing new is set.
        float duration = 0f;
        float delay = 0f;

        for (int i = 0; i < _particles.Length; i++)
        {
            ParticleData particle = _particles[i];

            // A null entry is skipped; later particles still get the overrides.
            if (particle == null) continue;

            // Random values take priority over the fixed overrides, which apply only when above
            // zero.
            if (_randomDuration.IsEnabled) duration = _randomDuration.ReturnRandomValue();

            if (!_randomDuration.IsEnabled && _overrideDuration > 0f) duration = _overrideDuration;


            if (_randomStartDelay.IsEnabled) delay = _randomStartDelay.ReturnRandomValue();

            if (!_randomStartDelay.IsEnabled && _overrideStartDelay > 0f) delay = _overrideStartDelay;

            // Zero or less means the particle keeps what it already has.
            if(duration > 0f)
            {
                particle.OverrideDuration(duration);
            }

            if(delay > 0f)
            {
                particle.OverrideDelay(delay);
            }
            
        }
    }
}

/// <summary>
/// Class to randomize start values and durations
/// </summary>
[System.Serializable]
public class Randomize
{
    [Header("Random Durations")]
    [SerializeField]
    private bool _isEnabled;

    [Header("")]
    [SerializeField]
    private bool _keepInRange = false;


    [Header("Min Value")]
    [SerializeField]
    private float _randomMin;
    [SerializeField]
    [Header("Max Value")]
    private float _randomMax;
    [SerializeField]
    [Header("Factor")]
    private float _randomFactor;

    private float _lastRandomValue;

    /// <summary>
    /// Return if this class is enabled
    /// </summary>
    public bool IsEnabled { get { return _isEnabled; } }


    /// <summary>
    /// Return a random value
    /// </summary>
    /// <returns></returns>
    public float ReturnRandomValue()
    {
        // Without keeping in range the result is drawn between min and max.
        var random = UnityEngine.Random.Range(_randomMin, _randomMax);
        float min = _randomMin;
        float max = _randomMax;

        //stick to given factor
        if (_keepInRange)
        {
            //if this is the first time reading the random value we must set it
            if (_lastRandomValue != 0)
            {
                random = _lastRandomValue;
            }

            // With a kept value of 2 and a factor of 0.5 the results fall between 1.5 and 2.5.
            min = random - _randomFactor;
            max = random + _randomFactor;

            _lastRandomValue = random;
        }

        return UnityEngine.Random.Range(min, max);
    }
}

/// <summary>
/// Holds information about a particle system
/// </summary>
[System.Serializable]
public class ParticleData
{
    [SerializeField]
    [Header("Duration")]
    private float _duration = 0;

    [SerializeField]
    [Header("Start Delay")]
    private float _startDelay = 0;


    [Header("ParticleSystem")]
    [SerializeField]
    private ParticleSystem _particleSystem = null;

    /// <summary>
    /// Override the duration value in the particle system
    /// </summary>
    /// <param name="duration"></param>
    public void OverrideDuration(float duration)
    {
        _duration = duration;
        // Entries with no particle system are skipped, as in Play.
        if (_particleSystem == null) return;
        var main = _particleSystem.main;
        main.duration = _duration;
    }

    /// <summary>
    /// Override StartDelay value in the particle system
    /// </summary>
    /// <param name="delay"></param>
    public void OverrideDelay(float delay)
    {
        _startDelay = delay;
        if (_particleSystem == null) return;
        _particleSystem.startDelay = _startDelay;
    }

    /// <summary>
    /// Play the particle Effect
    /// </summary>
    public void Play()
    {
        // Entries with no particle system are skipped.
        if (_particleSystem != null)
        {
            _particleSystem.Play(true);
        }
    }
}
