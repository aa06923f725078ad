using System;
using System.Collections.Generic;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Drives the store: hands the view its gold, experience and categories (the mini-game names),
	/// answers its list requests with the list and a repository of it, passes its dialogs to the
	/// notifications and the dialog's answer back, and shows or hides it on the boutique signals.
	/// </summary>
	public class ItemStoreMediator : BaseMediator
	{
		[Inject]
		public ItemStoreView _view { get; set; }
		[Inject]
		public IItemFactory _itemFactory { get; set; }
		[Inject]
		public IMiniGameRepository _miniGameRepository { get; set; }
		[Inject]
		public ICurrency _currency { get; set; }
		[Inject]
		public IExperience _experience { get; set; }
		[Inject]
		public ShowBoutiqueSignal _showBoutiqueSignal { get; set; }
		[Inject]
		public HideBoutiqueSignal _hideBoutiqueSignal { get; set; }
		[Inject]
		public ShowNotificationWithConfigurationSignal _showNotificationSignal { get; set; }
		[Inject]
		public ReportItemBoughtSignal _reportItemBoughtSignal { get; set; }

		protected override void Register()
		{
			_view.SetCurrency(_currency);
			_view.SetExperience(_experience);
			_view.SetMiniGameNames(Enum.GetNames(typeof(MiniGameName)));

			_view.OnRequestList += OnRequestList;
			_view.OnNotificiationRequest += OnNotificiationRequest;
			_reportItemBoughtSignal.AddListener(OnItemBought);
			_showBoutiqueSignal.AddListener(OnShow);
			_hideBoutiqueSignal.AddListener(OnHide);

			base.Register();
		}

		protected override void Remove()
		{
			_view.OnRequestList -= OnRequestList;
			_view.OnNotificiationRequest -= OnNotificiationRequest;
			_reportItemBoughtSignal.RemoveListener(OnItemBought);
			_showBoutiqueSignal.RemoveListener(OnShow);
			_hideBoutiqueSignal.RemoveListener(OnHide);

			base.Remove();
		}

		/// <summary>
		/// The list of a category is every item of every option of that mini-game. The view looks a
		/// bought item up in its repository, so it gets one of this list.
		/// </summary>
		private void OnRequestList(string miniGameID, SortType sortType)
		{
			List<Item> items = new List<Item>();
			MiniGame miniGame = _miniGameRepository.Get(miniGameID);
			foreach (MiniGameOption option in miniGame.MiniGameOptions)
			{
				items.AddRange(option.Items);
			}

			if (sortType == SortType.ByLevel)
			{
				items.Sort((a, b) => a.RestrictionLevel.CompareTo(b.RestrictionLevel));
			}

			_view.SetItemRepository(new ItemRepository(new ItemContext(items, _itemFactory)));
			_view.SetList(items);
			_view.DoneLoading();
		}

		private void OnNotificiationRequest(NotificationType type, NotificationConfiguration configuration)
		{
			_showNotificationSignal.Dispatch(type, configuration);
		}

		private void OnItemBought(bool isBought)
		{
			_view.ReportBack(isBought);
		}

		private void OnShow()
		{
			_view.Show();
		}

		private void OnHide()
		{
			_view.Hide();
		}
	}
}
