/*
 * Routes each progress raised by the view's EventAction into the view's Progress handler while
 * this mediator is registered.
 */
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;


public class ActionListenerMediator : BaseActionMediator {
    /// INJECT
    [Inject]
    public ActionListenerView _view { get; set; }
	// Use this for initialization
	public override void OnRegister () {
        base.OnRegister();
        _view._action.ActionEvent += _view.Progress;
	}

    public override void OnRemove () {
        base.OnRemove();
        // Removes the exact handler that OnRegister added.
        _view._action.ActionEvent -= _view.Progress;
    }
}
