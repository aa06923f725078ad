/*
 * Start marks a trigger beginning, such as a collider entering, and Stop its end.
 */
namespace WelbeVel.Modules.Objectives.Config
{
    public enum TriggerState
    {
        Start,
        Stop
    }
}
