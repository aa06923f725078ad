using strange.extensions.signal.impl;
using WelbeVel.Data.Entities;

namespace WelbeVel.Modules.MiniGames.Config
{
	/// <summary>
	/// A mini-game hands its result to the menu.
	/// </summary>
	public class SubmitResultSignal : Signal<Result>
	{
	}

	public class ReloadMainMenuSignal : Signal
	{
	}

	/// <summary>
	/// Resets the states; true for a hard reset.
	/// </summary>
	public class ResetStateSignal : Signal<bool>
	{
	}

	/// <summary>
	/// Carries the step of a state switch.
	/// </summary>
	public class SwitchStateSignal : Signal<int>
	{
	}

	public class DisableButtonSignal : Signal
	{
	}

	public class ResetMiniGameSignal : Signal
	{
	}

	public class ChangeMiniGameSignal : Signal<MiniGameName, OptionType>
	{
	}

	public class PassMiniGameNameSignal : Signal<MiniGameName>
	{
	}

	public class PassOptionTypeSignal : Signal<OptionType>
	{
	}
}
