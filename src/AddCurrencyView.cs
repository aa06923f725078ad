/*
 * A Strange IoC view that forwards amounts to an injected currency service.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

public class AddCurrencyView : View
{
    [Inject]
    public ICurrency _currency
    {
        get;set;
    }

    public void AddCurrency(int amount)
    {
        _currency.AddAmount(amount);
    }
}
