/*
 * Parameterless StrangeIoC signal with no members of its own.
 */
namespace WelbeVel.Modules.IAP.Config
{
	public class LoadIAPSignal : strange.extensions.signal.impl.Signal
	{
	}
}
