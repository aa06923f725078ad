using strange.extensions.signal.impl;

namespace WelbeVel.Modules.Main.Config
{
    public class RemoveRootSignal : Signal
    {
    }
}
