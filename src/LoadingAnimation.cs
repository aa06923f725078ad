using UnityEngine;

/// <summary>
/// Handles a mono behaviour animation for 2 types, first one 
/// is on a loop, the other one is reverted every so often for a yo-yo effect <br />
/// using the Fill Animation
/// </summary>
public class LoadingAnimation : BaseImageAnimation
{
    [SerializeField]
    private bool _useReverting = false;

    private bool _isReverted = false;

    private bool _isEnabled = false;
    private float _revertedValue = 0;

    [SerializeField]
    [Header("The Animation time")]
    private float _animationTime = 1f;


    void OnEnable()
    {
        _isEnabled = true;
        // Starting here means each enable starts another run.
        StartAnimation(_animationTime);
    }

    void OnDisable()
    {
        _isEnabled = false;
        StopAnimation();
    }

    protected override void UpdateValues()
    {
        // Reverted runs draw 1 - progress, so the bar drains from full.
        _image.fillAmount = _isReverted ? 1 - Progress : Progress;
    }

    protected override void onCompleted()
    {
        base.onCompleted();

        // Flipped after the base call, which may already have restarted the loop; the new run
        // picks up the flag on its first update.
        if (_useReverting) _isReverted = !_isReverted;
    }


}
