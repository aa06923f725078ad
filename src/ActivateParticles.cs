/*
 * Switches a particle system's emission with activation; Awake turns emission off, so particles
 * appear only after ActivateFunction runs.
 */
using UnityEngine;

public class ActivateParticles : ActivationAction
{
    public ParticleSystem _particles;

    void Awake()
    {
        _particles.enableEmission = false;
    }

    public override void ActivateFunction()
    {
        _particles.enableEmission = true;
    }

    public override void DeActivateFunction()
    {
        _particles.enableEmission = false;
    }
}
