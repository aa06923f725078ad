namespace WelbeVel.Modules.Objectives.Config
{
    /// <summary>
    /// Something that modifies an object.
    /// </summary>
    public interface IModification
    {
    }
}
