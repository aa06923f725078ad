/*
 * Drives the item store screen. Category buttons built from mini-game names request an item list,
 * and each list handed back through SetList becomes one row per item showing its name, sprite,
 * cost, level restriction and saved bought or unlocked state. A row's buy request is checked in
 * OnBuy against the saved bought flag, the player's level and the currency balance, and is
 * answered by raising a notification request; ReportBack then completes the purchase or leaves it
 * pending. The selected item and row are state shared between OnBuy and ReportBack, so a
 * confirmation applies to the item OnBuy last accepted. Sprites are resolved by atlas name and
 * sprite name through the atlas repository.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Config.PersistantData;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Images;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.Notifications.Config;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.PersistantData.Config;
using WelbeVel.Data.Common;

namespace WelbeVel.Modules.Database.Views
{
	public class ItemStoreView : BaseView
	{
		internal const string ITEM_BOUGHT = "ITEM_BOUGHT_";

		internal const string TITLE_BUY_ITEM = "Buy Item";
		internal const string TITLE_NO_MONEY = "Not Enough Money";
		internal const string QUESTION_BUY_ITEM_FIRST_PART = "Do you want to buy this";
		internal const string QUESTION_NO_MONEY = "You don't have enough money to buy this item.";
		internal const string BUTTON_YES = "Y";
		internal const string BUTTON_NO = "N";
		internal const string BUTTON_CLOSE = "X";

		internal const string TITLE_NOT_PASSED_RESTRICTION_LEVEL = "Keep playing to go up level!";
	    internal const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_FIRST_PART = "Sorry, you have to be in level";
		internal const string QUESTION_NOT_PASSED_RESTRICTION_LEVEL_SECOND_PART = "to get this item";

		public event Action<string, SortType> OnRequestList;
		public event Action<NotificationType, NotificationConfiguration> OnNotificiationRequest;

		[Inject]
		public ICurrency _currency { get; set; }
		[Inject]
		public IExperience _experience {get;set;}
		[Inject]
		public IAtlasInfoRepository _spritePackerAtlasRepository{get;set;}
		[Inject]
		public IImageIDRepository _imageIDRepository {get;set;}
		[Inject]
		public ISpriteInfoFactory _spriteInfoFactory {get;set;}
		[Inject]
		public CreateNewStableSignal _createNewStableSignal {get;set;}

		Dictionary<string, GameObject> _list = new Dictionary<string, GameObject>();

		IItemRepository _itemRepository;
		List<Item> _currentList;
		List<IItemBehaviour> _itemBehaviours;   
		List<IItemCategory> _buttonCategories;
		string[] _miniGameNames;
		/// <summary>
		/// Set by OnBuy only when an unbought, unlocked item is affordable, and cleared by a
		/// confirmed ReportBack.
		/// </summary>
		Item _currentSelectedItem;
		/// <summary>
		/// Set by OnBuy for any row whose ID matches, even one that is already bought or that the
		/// player cannot afford.
		/// </summary>
		IItemBehaviour _currentSelectedItemBehaviour;
		/// <summary>
		/// Name of the category on display; OnButtonClicked compares against it, so clicking the
		/// shown category again does nothing.
		/// </summary>
		string _currentViewableList;
		bool _isLoading;

		[Header("Canvas Handler")]
		[SerializeField]
		CanvasHandler _canvasHandler;
		[Header("Item List Parent")]
		[SerializeField]
		Transform _listParent;
		[Header("Buttons Parent")]
		[SerializeField]
		Transform _buttonsParent;
		[Header("Loading Overlay")]
		[SerializeField]
		GameObject _loadingOverlay;
		[Header("Item Row Prefab")]
		[SerializeField]
		ItemBehaviour _itemPrefab;
		[Header("Category Button Prefab")]
		[SerializeField]
		ItemCategory _categoryPrefab;

		/// <summary>
		/// Rebuilt by each GetImage call, so these only ever hold the context and repository of the
		/// last atlas looked up.
		/// </summary>
		IContext _imageContext;
		ISpriteInfoRepository _spriteInfoRepository;

		public void AddHorse(HorseBraiding.SaveLoad.BaseHorse horse)
		{
			_createNewStableSignal.Dispatch(horse);
		}

		internal override void Init()
		{
			base.Init();
			// Reset puts a placeholder into _currentViewableList, so OnButtonClicked never
			// compares against null and treats the first click on any other name as a change.
			Reset();
		}

		internal override void CleanUp()
		{
			base.CleanUp();

			// _itemBehaviours stays null until SetList has been given a list.
			if(_itemBehaviours != null)
			{
				foreach(var itemBehaviour in _itemBehaviours)
				{
					itemBehaviour.OnBuyItem -= OnBuy;
				}
			}
		}

		internal void Reset()
		{
			_currentViewableList = "UnKnown";
		}

		internal void Show()
		{
			_canvasHandler.Enable();
		}

		internal void Hide()
		{
			_canvasHandler.Disable();
		}

		/// <summary>
		/// Spawns a row under the list parent for each item of the current list and listens to its
		/// buy requests.
		/// </summary>
		internal void Instantiate()
		{
			foreach(var item in _currentList)
			{
				// This two-argument call resolves to Unity's Object.Instantiate, not to this
				// parameterless method, and parents the new row under _listParent.
				ItemBehaviour itemBehaviour = Instantiate(_itemPrefab, _listParent);
				itemBehaviour.SetItemID(item.UniqueID);
				itemBehaviour.SetItemName(item.DisplayName);
				// GetSprite throws when the atlas or sprite can't be found, which ends the loop
				// and leaves the rows built so far in place.
				itemBehaviour.SetItemImage(GetSprite(item));
				SetItem(itemBehaviour, item);
				// Without this subscription the row's buy button would never reach OnBuy.
				itemBehaviour.OnBuyItem += OnBuy;
				_itemBehaviours.Add(itemBehaviour);
			}
		}

		internal void SetItemRepository(IItemRepository itemRepository)
		{
			_itemRepository = itemRepository;
		}

		internal void SetExperience(IExperience experience)
		{
			_experience = experience;
		}

		internal void SetCurrency(ICurrency currency)
		{
			_currency = currency;
		}

		internal void SetMiniGameNames(string[] names)
		{
			_miniGameNames = names;
			// The category buttons are built as soon as the names arrive.
			SetCategoryButtons();
		}

		internal void DoneLoading()
		{
			SetLoading(false);
		}

		internal void SetList(List<Item> newList)
		{
			if(newList == null)
			{
				throw new ArgumentNullException("newList");
			}
			// SetupItemBehaviours replaces _itemBehaviours with a new list, so OnBuy only searches
			// rows of this list; the old rows are removed from the scene by OnButtonClicked before
			// the request.
			_currentList = newList;
			SetupItemBehaviours();
		}

		/// <summary>
		/// Only a confirmed purchase of an item selected by OnBuy changes state: coins are
		/// subtracted, the bought flag is saved and the row is marked. A refusal keeps the selection.
		/// </summary>
		internal void ReportBack(bool isBought)
		{
			if(isBought && _currentSelectedItem != null)
			{
				// The cost is only subtracted here, after confirmation; OnBuy only checks that the
				// balance covers it.
				_currency.SubtractAmount(_currentSelectedItem.Cost);
				StoreHandler.Save(_currentSelectedItem, true);
				_currentSelectedItemBehaviour.SetBoughtState(true);
				_currentSelectedItemBehaviour = null;
				_currentSelectedItem = null;
			}
		}

		private Sprite GetSprite(Item item)
		{
			string atlasName = item.AtlasName;
			string spriteName = item.SpriteName;
			return LoadImage(atlasName, spriteName);
		}

		private Sprite LoadImage(string atlasName, string spriteName)
		{          
			var spInstance = GetAtlas(atlasName);
			if(spInstance == null)
			{
				throw new NullReferenceException("spInstance");
			}
			var spriteinfo = GetImage(spInstance, spriteName);
			if(spriteinfo == null)
			{
				throw new NullReferenceException("spriteinfo");
			}
			return spriteinfo.TargetSprite;

		}

		private IAtlasInfo GetAtlas(string atlasName)
		{
			if(atlasName == null)
			{
				throw new ArgumentNullException("atlasname");
			}
			if(_spritePackerAtlasRepository == null)
			{
				throw new NullReferenceException("spritePackerAtlasRepository");
			}
			var atlasInfo = _spritePackerAtlasRepository.Get(atlasName);

			if(atlasInfo == null)
			{
				throw new NullReferenceException("Could not find the atlasInfo with the name : " + atlasName);
			}
			return atlasInfo;
		}

		private ISpriteInfo GetImage(IAtlasInfo atlasInfo, string spriteName)
		{
			if(atlasInfo == null)
			{
				throw new ArgumentNullException("spInstance");
			}
			if(spriteName == null)
			{
				throw new ArgumentNullException("spriteName");
			}

			// A fresh context and repository are built over this atlas's sprite infos on every
			// call, replacing the previous ones.
			_imageContext = new SpriteInfoContext(_spriteInfoFactory, atlasInfo.SpriteInfos);
			_spriteInfoRepository = new SpriteInfoRepository(_imageContext);

			ISpriteInfo spriteInfo = _spriteInfoRepository.Get(spriteName);

			if(spriteInfo == null)
			{
				throw new NullReferenceException("Could not find the spriteInfo with the name : " + spriteName);
			}
			return spriteInfo;    
		}

		private void SetupItemBehaviours()
		{
			if(_currentList == null)
			{
				return;
			}

			_itemBehaviours = new List<IItemBehaviour>();
			Instantiate();
		}

		private void OnBuy(string itemID)
		{
			
		  	Item item = _itemRepository.Get(itemID);   

		  	bool isBought = false;
			// Every row is scanned without stopping at the first match, so with duplicate IDs the
			// last matching row becomes the selection and any bought match blocks the purchase.
			foreach(var itemBehaviour in _itemBehaviours)
			{
				if(itemBehaviour.GetItemID().Equals(itemID))
				{
					if(itemBehaviour.IsBought)
					{
						isBought = true;
					}
					_currentSelectedItemBehaviour = itemBehaviour;
				}
			}

			// An item that is already bought raises no notification at all.
			if(isBought)
			{
				return;
			}

			// Level is checked before money, so a locked item reports the restriction even when
			// the player could afford it.
			bool isLevelUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);

			if(isLevelUnlocked)
			{
				int currentMoney = _currency.Amount;
				int itemCost = item.Cost;
				Debug.Log("Current Money : " + currentMoney);
				Debug.Log("Item Cost : " + itemCost);
				// Example: with 100 coins, a cost of 100 asks to buy and a cost of 101 reports no
				// money; only the first case records _currentSelectedItem for ReportBack.
				if(currentMoney >= itemCost)
				{
					_currentSelectedItem = item;
					NotificationConfiguration configuration = StoreHandler.ReturnConfigurationBuyItem(item.DisplayName, item.Cost, _currency.Name);
					NotificationRequest(NotificationType.BuyItem, configuration);
				}
				if(currentMoney < itemCost)
				{
					NotificationConfiguration configuration = StoreHandler.ReturnConfigurationNoMoney();
					NotificationRequest(NotificationType.NoMoney, configuration);
				}
		
			}

			if(!isLevelUnlocked)
			{
				NotificationConfiguration configuration = StoreHandler.ReturnConfigurationNotPassedRestrictionLevel(item.RestrictionLevel);
				NotificationRequest(NotificationType.NotPassedRestrictionLevel, configuration);
			}
		}

		private void NotificationRequest(NotificationType type, NotificationConfiguration configuration)
		{
			// Copying the delegate to a local before the null check means a handler removed
			// between the check and the call can't cause a null call.
			Action<NotificationType, NotificationConfiguration> handler = OnNotificiationRequest;
			if(handler != null)
			{
				handler(type, configuration);
			}
		}

		/// <summary>
		/// One category button per mini-game name under the buttons parent.
		/// </summary>
		private void SetCategoryButtons()
		{
			_buttonCategories = new List<IItemCategory>();
			foreach(var name in _miniGameNames)
			{
				ItemCategory category = Instantiate(_categoryPrefab, _buttonsParent);
				category.SetCategoryName(name);
				// Each button reports its name to OnButtonClicked, which is what triggers a list
				// request.
				category.OnButtonClicked += OnButtonClicked;
				_buttonCategories.Add(category);
			}
		}

		/// <summary>
		/// Example: after Reset, clicking A clears the rows and requests A sorted by level,
		/// clicking A again does nothing, and clicking B clears A's rows and requests B.
		/// </summary>
		private void OnButtonClicked(string name)
		{

			if(!_currentViewableList.Equals(name))
			{
				_currentViewableList = name;
				ClearItemListInScene();
				RequestList(name, SortType.ByLevel); 
			}
		}

		private void ClearItemListInScene()
		{
			if(_listParent == null)
			{
				return;
			}
			// The result includes _listParent's own Transform and every nested descendant, hence
			// the check; Destroy is deferred to the end of the frame, so a child and its
			// descendants can all be passed to it in one pass.
			var childTransforms = _listParent.GetComponentsInChildren<Transform>();
			for(int i = 0; i < childTransforms.Length; ++i)
			{
				var child = childTransforms[i];
				if(child != _listParent)
				{
					Destroy(child.gameObject);
				}
			}
		}

		private void SetLoading(bool isLoading)
		{
			_isLoading = isLoading;


			if(_loadingOverlay != null)
			{
				_loadingOverlay.SetActive(_isLoading);
			}
		}

		private void RequestList(string miniGameID, SortType sortType)
		{ 
			// The overlay is shown before the request goes out and stays until DoneLoading is
			// called.
			SetLoading(true);
			Action<string, SortType> handler = OnRequestList;
			if(handler != null)
			{
				handler(miniGameID, sortType);
			}
		}

		private void SetItem(IItemBehaviour itemBehaviour, Item item)
		{
			if(itemBehaviour == null)
			{
				throw new NullReferenceException("itemBehaviour");
			}

			if(item == null)
			{
				throw new NullReferenceException("item");
			}

			itemBehaviour.SetCost(item.Cost);
			itemBehaviour.SetRestrictionLevel(item.RestrictionLevel);
			itemBehaviour.SetUsageName(true);
			// The saved bought flag takes priority: the unlocked state is only computed for
			// unbought items, from the player's current level.
			bool isBought = StoreHandler.Load(item);
			itemBehaviour.SetBoughtState(isBought);
			if(!isBought)
			{
				bool isUnlocked = StoreHandler.CheckIfUnlocked(item, _experience.Level);
				itemBehaviour.SetUnlockedState(isUnlocked); 
			}
		}
	}
}
