namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// Something that can be switched on and off.
    /// </summary>
    public interface IEnableState
    {
    }
}
