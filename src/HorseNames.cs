using UnityEngine;

/// <summary>
/// This class holds a array of horse names.
/// </summary>
public class HorseNames
{
    /// <summary>
    /// Names available to a name generator.
    /// </summary>
    public string[] Names;
}
