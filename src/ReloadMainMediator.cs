/*
 * A Strange mediator type that declares no members or behavior.
 */
using strange.extensions.mediation.impl;

public class ReloadMainMediator : Mediator
{
}
