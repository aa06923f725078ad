using UnityEngine;
using WelbeVel.Modules.Objectives.Config;

/// <summary>
/// Changes Particles state to on or off, this should only be used for particle systems that need to be stopped forcibly <br />
/// Show calls Play(true) and Hide calls Stop(true) on every system, children included
/// </summary>
public class ChangeParticleState : MonoBehaviour, IEnableState {

    bool _isEnabled = false;
    [SerializeField]
    private bool _destroyAfterDisabling = false;
    [SerializeField]
    private ParticleSystem[] _particles;

    public bool IsEnabled { get { return _isEnabled; } }

    public void Show() {
        SetEnabledState(true);
    }

    public void Hide() {
        SetEnabledState(false);
    }

    public void SetEnabledState(bool state) {
        // With no particles, the enabled flag is not changed.
        if (_particles == null) return;

        if (_particles.Length <= 0) return;

        _isEnabled = state;


        //Turn On or Off The particle system
        for (int i = 0; i < _particles.Length; i++)
        {
            if (state)
            {
                _particles[i].Play(true);
                continue;
            }
            _particles[i].Stop(true);
            if (_destroyAfterDisabling)
            {
                // Destroying happens on the first Hide; after that the array is null and every
                // later call returns early.
                Destroy(_particles[i].gameObject);
            }
            
        }

        if (_destroyAfterDisabling && !state)
        {
            _particles = null;
        }

    }
}
