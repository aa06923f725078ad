using System;
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;


/// <summary>
/// Base class that instantiate an event for different objective types.
/// </summary>
public abstract class EventAction : MonoBehaviour {
    /// <summary>
    /// Concrete actions raise this with progress updates; listeners treat a value of 1 as finished.
    /// </summary>
    public abstract event Action<Progress> ActionEvent;

    public abstract bool ActiveState { set; get; }

    public abstract bool IsComplete { get; }
}
