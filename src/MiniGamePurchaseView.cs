/*
 * Dispatches BuyMinigameSignal, which PurchaseButtonMediator instances listen to so they can
 * recheck their locks.
 */
using strange.extensions.mediation.impl;

public class MiniGamePurchaseView : View 
{
    [Inject] public BuyMinigameSignal _buyMinigameSignal { get; set; }

	public void UnlockMinigame()
	{
		_buyMinigameSignal.Dispatch();
	}
}
