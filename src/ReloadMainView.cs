/*
 * Dispatches ReloadMainMenuSignal, which StableControlMediator handles, and then removes this
 * component.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;

public class ReloadMainView : View
{
	[Inject] public ReloadMainMenuSignal _reloadSignal { get; set; }

	public void Reload()
	{
		DontDestroyOnLoad(this);
		_reloadSignal.Dispatch();
		Destroy(this);
	}
}
