/*
 * Joins an ItemView to the shared item repository, currency, experience and notification signals.
 * Register hands the view the injected objects and forwards its notification requests to
 * ShowNotificationWithConfigurationSignal. It also passes each ReportItemBoughtSignal result back
 * to the view. Remove drops both subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Data.Images;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Notifications.Config;

namespace WelbeVel.Modules.Database.Views.Backup
{
	public class ItemMediator : BaseMediator
	{
		public ItemMediator()
		{
		}
		
		[Inject]
		public ItemView _view { get; set; }
		
		[Inject]
		public IItemRepository _itemRepository { get; set; }
		
		[Inject]
		public ICurrency _currency { get; set; }
		
		[Inject]
		public IExperience _experience { get; set; }
		
		[Inject]
		public ShowNotificationWithConfigurationSignal _showNotificationSignal { get; set; }
		
		[Inject]
		public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }
		
		protected override void Register()
		{
			_reportItemBoughtSignal.AddListener(OnNotificationResult);
			
			SetView(_view);
			_view.OnNotificiationRequest += OnNotificiationRequest;
			
			_view.SetItemRepository(_itemRepository);
			_view.SetCurrency(_currency);
			_view.SetExperience(_experience);
			
			base.Register();	
		}
		/// <summary>
		/// Both subscriptions are dropped so that a removed mediator no longer forwards requests or
		/// bought results.
		/// </summary>
		protected override void Remove()
		{
			_reportItemBoughtSignal.RemoveListener(OnNotificationResult);
			
			base.Remove();
			_view.OnNotificiationRequest -= OnNotificiationRequest;
		}
		private void OnNotificiationRequest(NotificationType type, NotificationConfiguration configuration)
		{
			_showNotificationSignal.Dispatch(type, configuration);
		}
		/// <summary>
		/// Passes the bought result to the view, whatever its value.
		/// </summary>
		private void OnNotificationResult(bool isBought)
		{
			_view.SetItemBought(isBought);
		}
	}
}
