using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base implementation for Text animators
/// </summary>
public class BaseTextAnimation: BaseAnimation
{
    protected Text _text = null;

    protected virtual void Awake()
    {
        // Stays null if the object has no Text component.
        _text = this.GetComponent<Text>();
    }
}
