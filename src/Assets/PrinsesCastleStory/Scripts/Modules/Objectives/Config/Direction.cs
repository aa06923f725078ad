/*
 * Names three directions: horizontal only, vertical only, or multiple directions.
 */
namespace WelbeVel.Modules.Objectives.Config
{
    public enum Direction
    {
        Horizontal,
        Vertical,
        Multidirectional
    }
}
