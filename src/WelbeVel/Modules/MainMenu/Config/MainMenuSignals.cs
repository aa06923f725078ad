/*
 * Argument-free signals, one class per menu action, so each can be bound by type to its own
 * command. ReceivedResultSignal carries a mini-game Result to its listeners and command.
 */
using strange.extensions.signal.impl;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MainMenu.Config
{
    public class LoadMainMenuSignal : Signal
    {
    }

    public class StartSpaMiniGameSignal : Signal
    {
    }

    public class StartBraidingMiniGameSignal : Signal
    {
    }

    public class StartManicureMiniGameSignal : Signal
    {
    }

    public class StartPedicureMiniGameSignal : Signal
    {
    }

    public class StartHairSalonMiniGameSignal : Signal
    {
    }

    public class StartMakeupMiniGameSignal : Signal
    {
    }

    public class StartDressupMiniGameSignal : Signal
    {
    }

    public class ReceivedResultSignal : Signal<Result>
    {
    }
}
