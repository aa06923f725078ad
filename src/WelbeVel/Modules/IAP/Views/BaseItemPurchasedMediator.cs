/*
 * Forwards each completed in-app purchase to the BaseItemPurchasedView on the same object. It
 * subscribes to the injected event listener in OnRegister and unsubscribes in OnRemove, and each
 * purchase event's item ID goes to the view's OnPurchased. OnPurchaseCompleted is virtual, so
 * derived mediators can replace this handling.
 */
using System;
using UnityEngine;

using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.IAP.Services;
using WelbeVel.Modules.IAP.Config;
using WelbeVel.Billing;

namespace WelbeVel.Modules.IAP.Views
{
	public class BaseItemPurchasedMediator : BaseMediator
	{
		[Inject]
		public IIAPEventListener _eventListener {get;set;}

		BaseItemPurchasedView _view;

		public override void PreRegister()
		{
			SetView(GetComponent<BaseItemPurchasedView>());
		}

		public override void OnRegister()
		{
			_eventListener.OnPurchaseComplete += OnPurchaseCompleted;
			base.OnRegister ();
		}

		public override void OnRemove()
		{
			_eventListener.OnPurchaseComplete -= OnPurchaseCompleted;
			base.OnRemove ();
		}

		public virtual void OnPurchaseCompleted(PurchaseCompleteEvent purchaseCompleteEvent)
		{
			IIAPItem iapItem = purchaseCompleteEvent.IAPItem;

			if(iapItem == null)
			{
				// A purchase event without an item throws here, before the view is touched.
				throw new NullReferenceException("iapItem");
			}

			// PreRegister hands the view to BaseMediator only, so this one is fetched on the first purchase.
			if(_view == null)
			{
				_view = GetComponent<BaseItemPurchasedView>();
			}
			_view.OnPurchased(iapItem.ID);
		}
	}
}
