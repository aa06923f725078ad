/*
 * Gives image animations the Image on their own object, found in Awake, and a helper that swaps
 * its sprite.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base implementation for Image animators
/// </summary>
public class BaseImageAnimation : BaseAnimation
{
    protected Image _image;

    protected virtual void Awake()
    {
        SetImage(GetComponent<Image>());
    }

    protected void SetImage(Image image)
    {
        _image = image;
    }

    protected void ChangeSprite(Sprite sprite)
    {
        _image.sprite = sprite;
    }
}
