using System;

namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// One objective of a state; raises OnCompleted when it is done.
    /// </summary>
    public interface IObjective
    {
        event Action<IObjective> OnCompleted;
    }
}
