using WelbeVel.Data.Entities;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.Core.Views;

public class StableDoorsMediator : BaseMediator
{
    [Inject]
    public StableDoorsView _view { get; set; }

    [Inject]
    public CreateNewStableSignal _createNewStableSignal{ get; set; }

    [Inject]
    public IColorIDFactory _colorIDFactory { get; set; }

    protected override void Register()
    {
        _createNewStableSignal.AddListener(CreateNewStable);
        _view.OnDoorClick += OnDoorClicked;
        base.Register();
        // Init creates the stable list, so it must run before any CreateNewStable signal reaches
        // the view.
        _view.Init();
    }

    protected override void Remove()
    {
        _createNewStableSignal.RemoveListener(CreateNewStable);
        _view.OnDoorClick -= OnDoorClicked;
        base.Remove();
        // CleanUp only unhooks each stable's click handler. The stable objects and the list are
        // kept.
        _view.CleanUp();
    }

    private void OnDoorClicked(int id)
    {
        _colorIDFactory.SetOptionType(id);
    }

    private void CreateNewStable(BaseHorse horse)
    {
        _view.CreateNewStable(horse);
    }
}
