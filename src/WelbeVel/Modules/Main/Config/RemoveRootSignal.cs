/*
 * A parameterless Strange signal that CloseContextButtonMediator dispatches when its button is
 * clicked.
 */
using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Main.Config
{
    public class RemoveRootSignal : Signal
    {
    }
}
