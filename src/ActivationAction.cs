using UnityEngine;

/// <summary>
/// A class that tells object it can function, it also handles how they appear on screen
/// </summary>
public abstract class ActivationAction : MonoBehaviour
{
    /// <summary>
    /// What to function with this behaviour
    /// </summary>
    public abstract void ActivateFunction();

    /// <summary>
    /// What to do with the object when ive stop functioning
    /// </summary>
    public abstract void DeActivateFunction();
}
