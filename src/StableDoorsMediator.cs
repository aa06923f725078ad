/*
 * Connects the stable-doors view to the game's signals. A new-stable signal builds one stall in
 * the view. A door click passes the door's ID to the colour-ID factory. The submit-result and
 * reload-main-menu signals both clear every stall. Remove undoes each subscription that Register
 * makes.
 */
using WelbeVel.Data.Entities;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.MiniGames.Config;

public class StableDoorsMediator : BaseMediator
{
    [Inject]
    public StableDoorsView _view { get; set; }

    [Inject]
    public CreateNewStableSignal _createNewStableSignal{ get; set; }

    [Inject]
    public IColorIDFactory _colorIDFactory { get; set; }

    [Inject]
    public SubmitResultSignal _submitResultSignal { get; set; }

    [Inject]
    public ReloadMainMenuSignal _reloadMainMenuSignal { get; set; }

    protected override void Register()
    {
        // Each horse sent on this signal becomes one stall in the view.
        _createNewStableSignal.AddListener(CreateNewStable);
        _view.OnDoorClick += OnDoorClicked;
        // StableControlMediator adds every stall again on these signals. This mediator registers
        // first (or it would miss the first stalls too), so the old stalls go before the new ones come.
        _submitResultSignal.AddListener(DestroyAll);
        // Both signals are routed to the same clearing method; the overload that takes a Result
        // ignores its argument.
        _reloadMainMenuSignal.AddListener(DestroyAll);
        base.Register();
        // Init runs last and gives the view a new, empty stable list.
        _view.Init();
    }

    protected override void Remove()
    {
        _createNewStableSignal.RemoveListener(CreateNewStable);
        _view.OnDoorClick -= OnDoorClicked;
        _submitResultSignal.RemoveListener(DestroyAll);
        _reloadMainMenuSignal.RemoveListener(DestroyAll);
        base.Remove();
        // CleanUp detaches the horse-click handlers but leaves the stalls in the scene.
        _view.CleanUp();
    }

    private void OnDoorClicked(int id)
    {
        _colorIDFactory.SetOptionType(id);
    }

    private void DestroyAll()
    {
        _view.DestroyAll();
    }

    /// <summary>
    /// Matches SubmitResultSignal's parameter so it can be used as a listener.
    /// </summary>
    private void DestroyAll(Result result)
    {
        DestroyAll();
    }

    private void CreateNewStable(BaseHorse horse)
    {
        _view.CreateNewStable(horse);
    }
}
