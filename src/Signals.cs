/*
 * Declares StrangeIoC signal types whose type arguments set each dispatch's payload, from none to
 * an int and string.
 */
using strange.extensions.signal.impl;
using WelbeVel.HorseBraiding.SaveLoad;

public class CreateNewStableSignal : Signal<BaseHorse> { }
public class OverHorseNameSignal : Signal<int, string> { }

public class EndMiniGameSignal : Signal { }
public class BuyMinigameSignal : Signal { }
