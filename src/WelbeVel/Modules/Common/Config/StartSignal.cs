using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Common.Config
{
	/// <summary>
	/// Dispatched by SignalContext when its context launches.
	/// </summary>
	public class StartSignal : Signal
	{
	}
}
