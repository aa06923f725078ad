/*
 * Scales this object's transform from the scale it had in Awake toward a target scale as the
 * animation progresses. Each start and reset snaps back to that starting scale, so every run
 * begins from the same size.
 */
using UnityEngine;

/// <summary>
/// A scale animation handler from BaseAnimation
/// </summary>
public class ScaleAnimation : BaseAnimation
{
    private Transform _transform = null;

    private Vector3 _defaultScale = Vector3.zero;

    [Header("The target scale")]
    [SerializeField]
    private Vector3 _targetScale = Vector3.zero;

    void Awake()
    {
        _transform = GetComponent<Transform>();

        if (_transform != null)
        {
            _defaultScale = _transform.localScale;
        }
    }

    protected override void UpdateValues()
    {
        if (_transform != null)
        {
            // Lerp clamps Progress to 0..1, so a last step past 1 ends exactly at the target; for
            // example, Progress 0.5 from (1,1,1) to (2,2,2) gives (1.5,1.5,1.5).
            _transform.localScale = Vector3.Lerp(_defaultScale, _targetScale, Progress);
        }
    }

    public override void StartAnimation(float animationTime, float customUpdateTime = 0)
    {
        ResetToDefault();

        base.StartAnimation(animationTime, customUpdateTime);
    }


    public override void ResetAnimation()
    {
        base.ResetAnimation();
        ResetToDefault();
    }

    void ResetToDefault()
    {
        if (_transform == null)
        {
            _transform = GetComponent<Transform>();
        }

        if (_transform != null)
        {
            _transform.localScale = _defaultScale;
        }
    }
}
