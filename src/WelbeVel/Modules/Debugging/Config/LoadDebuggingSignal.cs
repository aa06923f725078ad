/*
 * Parameterless StrangeIoC signal with no members of its own.
 */
namespace WelbeVel.Modules.Debugging.Config
{
	public class LoadDebuggingSignal : strange.extensions.signal.impl.Signal
	{

	}
}
