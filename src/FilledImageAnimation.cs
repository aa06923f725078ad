/*
 * Fills an Image from empty to full as the animation progresses by setting fillAmount to Progress,
 * and empties it before each start and after each reset.
 */
using UnityEngine;

public class FilledImageAnimation : BaseImageAnimation
{

    protected override void UpdateValues()
    {
        _image.fillAmount = Progress;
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
        if (_image != null)
        {
            _image.fillAmount = 0;
        }
    }
}
