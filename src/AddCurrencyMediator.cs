/*
 * An empty Strange IoC mediator that adds nothing to the base Mediator.
 */
using strange.extensions.mediation.impl;

public class AddCurrencyMediator : Mediator
{
    
}
