/// <summary>
/// Execute multiple actions on activation
/// </summary>
public class MultipleActions : ActivationAction
{
    public ActivationAction[] _actions;

    /// <summary>
    /// Runs each child's ActivateFunction in array order; a child can be another MultipleActions,
    /// so activation can nest.
    /// </summary>
    public override void ActivateFunction()
    {
        foreach (var item in _actions)
        {
           item.ActivateFunction();
        }
    }

    /// <summary>
    /// Deactivates the children in the same order as activation.
    /// </summary>
    public override void DeActivateFunction()
    {
        foreach (var item in _actions)
        {
            item.DeActivateFunction();
        }
    }
}
