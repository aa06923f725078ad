/*
 * Rebuilds the stable by dispatching CreateNewStableSignal for every saved horse when registered,
 * after each result submission and on main-menu reload.
 */
using strange.extensions.mediation.impl;
using WelbeVel.HorseBraiding.SaveLoad;
using WelbeVel.Modules.MiniGames.Config;

public class StableControlMediator : Mediator
{
    [Inject] public CreateNewStableSignal _createNewStableSignal { get; set; }
    [Inject] public SubmitResultSignal _submitResultSignal { get; set; }
	[Inject] public StableControlView _view { get; set; }
	[Inject] public ReloadMainMenuSignal _reloadMainMenuSignal { get; set; }

	public override void OnRegister()
	{
		base.OnRegister();
		// Runs once before listening, so horses that are already saved appear right away.
		InitHorses();
        _submitResultSignal.AddListener(InitHorses);
		_reloadMainMenuSignal.AddListener(Reload);
	}

	public override void OnRemove()
	{
		_submitResultSignal.RemoveListener(InitHorses);
		_reloadMainMenuSignal.RemoveListener(Reload);
	}

	public void InitHorses()
    {
		foreach(Horse horse in Persistance.HorseList)
		{
			_createNewStableSignal.Dispatch(horse);
        }   
    } 

	/// <summary>
	/// This overload matches SubmitResultSignal's Result parameter; the result itself is not used.
	/// </summary>
	public void InitHorses(Result result)
	{
		InitHorses();
	}
    

	/// <summary>
	/// A reload also reloads the girl through the view's SaveGirl.
	/// </summary>
	public void Reload()
	{
		InitHorses();
		_view._girl.Load();
	}
}
