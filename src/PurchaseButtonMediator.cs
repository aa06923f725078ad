/*
 * Checks its view's lock once when registered and again each time a minigame purchase is
 * signalled; the listener is removed together with the mediator.
 */
using strange.extensions.mediation.impl;

public class PurchaseButtonMediator : Mediator
{
    [Inject] public PurchaseButtonView _view { get; set; }
    [Inject] public BuyMinigameSignal _buyMiniGameSignal { get; set; }
    public override void OnRegister()
    {
        base.OnRegister();
        _view.CheckUnlock();
        _buyMiniGameSignal.AddListener(_view.CheckUnlock);
    }

    public override void OnRemove()
	{
		base.OnRemove();
		_buyMiniGameSignal.RemoveListener(_view.CheckUnlock);
	}
}
