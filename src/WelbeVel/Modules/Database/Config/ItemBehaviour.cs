/*
 * Drives a store item tile. Other code fills it through the setters with an ID, name, cost,
 * restriction level and sprite, and the state methods switch the restriction, cost and buy button
 * parts on or off. A click on the buy button raises OnBuyItem with the item ID. An optional
 * Selectable object carries an IInteractive; OnEnable locks it while the item costs something and
 * is not bought, and the bought-state methods unlock it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using WelbeVel.Data.Images;

namespace WelbeVel.Modules.Database.Config
{
	public class ItemBehaviour : MonoBehaviour, IItemBehaviour
	{
		[Header("Buy Button")]
		[SerializeField]
		private Button _buyButton;
		
		[SerializeField]
		[Header("Item Image")]
		private Image _itemImage;
		
		[SerializeField]
		[Header("Cost Image")]
		private Image _costImage;

		[Header("Restriction Image")]
		[SerializeField]
		private Image _restrictionImage;

		[Header("RestrictionLevel Text")]
		[SerializeField]
		private Text _restrictionLevelText;

		[Header("Cost Text")]
		[SerializeField]
		private Text _costText;
		
		[SerializeField]
		[Header("Item Name")]
		private Text _itemNameText;
		
		[SerializeField]
		[Header("Selectable")]
		private GameObject _selectable;

		[Header("Use Image Name")]
		[SerializeField]
		private bool _useImageName;

		/// <summary>
		/// Looked up in Awake; it stays null if _selectable is unset or has no IInteractive, and
		/// SetInteractiveState then does nothing.
		/// </summary>
		private IInteractive _interactive;
		
		/// <summary>
		/// Serialized default, replaced by SetItemName; it is shown only while _useImageName is
		/// set.
		/// </summary>
		[SerializeField]
		[Header("Item Name")]
		private string _itemName;
		
		private int _cost;
		private int _restrictionLevel;
		private bool _isBought;
		private string _itemID;
		
		public event Action<string> OnBuyItem;

		//Getters
		public bool IsBought
		{
			get
			{
				return _isBought;
			}
		}
		/// <summary>
		/// With _useImageName set, _itemNameText must be assigned, or SetTextVisablity throws
		/// ArgumentNullException.
		/// </summary>
		private void Awake()
		{
			if (_selectable != null)
			{
				_interactive = _selectable.GetComponent<IInteractive>();
			}
			if (_useImageName)
			{
				SetTextVisablity(_itemNameText, true);
				SetItemNameLabel(_itemName);
			}
			if (!_useImageName && _itemNameText != null)
			{
				SetTextVisablity(_itemNameText, false);
			}
		}
		/// <summary>
		/// The listener added here is removed in OnDisable, so each enable adds it once. _cost is 0
		/// until SetCost runs, so a tile enabled before SetCost stays interactive; after
		/// SetCost(50) and a re-enable, an unbought tile is locked.
		/// </summary>
		private void OnEnable()
		{
			if (_buyButton == null)
			{
				throw new ArgumentNullException("buy button");
			}
			_buyButton.onClick.AddListener(BuyItem);
			if (!IsBought && _cost > 0)
			{
				SetInteractiveState(false);
			}
		}
		private void OnDisable()
		{
			if (_buyButton == null)
			{
				throw new ArgumentNullException("buy button");
			}
			_buyButton.onClick.RemoveListener(BuyItem);
		}
		public void SetUsageName(bool isUse)
		{
			_useImageName = isUse;
			SetTextVisablity(_itemNameText, _useImageName);
			SetItemNameLabel(_itemName);
		}
		public string GetItemID()
		{
			return _itemID;
		}
		public string GetItemName()
		{
			return _itemName;
		}
		public void SetItemName(string name)
		{
			_itemName = name;
			base.gameObject.name = "Item - " + name;
		}
		public void SetItemID(string itemID)
		{
			_itemID = itemID;
		}
		/// <summary>
		/// Negative costs throw; a cost of 0 is allowed, and SetUnlockedState then hides the cost
		/// and the buy button.
		/// </summary>
		public void SetCost(int cost)
		{
			if (cost < 0)
			{
				throw new ArgumentOutOfRangeException("cost");
			}
			if (_costText == null)
			{
				throw new NullReferenceException("cost text");
			}
			
			_cost = cost;
			_costText.text = _cost.ToString();
		}
		/// <summary>
		/// Negative levels throw, and the level text must be assigned.
		/// </summary>
		public void SetRestrictionLevel(int restritionLevel)
		{
			if (restritionLevel < 0)
			{
				throw new ArgumentOutOfRangeException("name");
			}
			if (_restrictionLevelText == null)
			{
				throw new NullReferenceException("restriction level text");
			}
			
			_restrictionLevel = restritionLevel;
			_restrictionLevelText.text = _restrictionLevel.ToString();
		}
		/// <summary>
		/// A locked item shows the restriction image and level, and an unlocked item shows its
		/// cost. A zero cost overrides both: for example, with _cost 0 and isUnlocked true, the
		/// cost image, cost text and button all end up disabled. _isBought is not changed.
		/// </summary>
		public void SetUnlockedState(bool isUnlocked)
		{
			SetButtonVisability(true);
			
			SetImageVisablity(_restrictionImage, !isUnlocked);
			SetTextVisablity(_restrictionLevelText, !isUnlocked);
			
			SetImageVisablity(_costImage, isUnlocked);
			SetTextVisablity(_costText, isUnlocked);

			
			var zeroCost = _cost <= 0;
			if (zeroCost)
			{
				SetImageVisablity(_costImage, false);
				SetTextVisablity(_costText, false);
				SetButtonVisability(false);
			}
		}
		/// <summary>
		/// Like SetItemBought, this also records the bought flag that OnEnable checks.
		/// </summary>
		public void SetBoughtState(bool isBought)
		{
			// Passing false turns the restriction and cost parts on together, unlike
			// SetUnlockedState, which shows only one of them.
			SetButtonVisability(!isBought);
			SetImageVisablity(_restrictionImage, !isBought);
			SetTextVisablity(_restrictionLevelText, !isBought);
			
			SetImageVisablity(_costImage, !isBought);
			SetTextVisablity(_costText, !isBought);
			
			SetInteractiveState(isBought);
			_isBought = isBought;
		}
		/// <summary>
		/// Gives the same result as SetBoughtState(true).
		/// </summary>
		public void SetItemBought()
		{
			SetButtonVisability(false);
			SetImageVisablity(_restrictionImage, false);
			SetTextVisablity(_restrictionLevelText, false);	
			SetImageVisablity(_costImage, false);
			SetTextVisablity(_costText, false);
			SetInteractiveState(true);
			_isBought = true;
		}
		/// <summary>
		/// Both the sprite and the item Image must be non-null.
		/// </summary>
		public void SetItemImage(Sprite sprite)
		{
			if (sprite == null)
			{
				throw new ArgumentNullException("sprite");
			}
			if (_itemImage == null)
			{
				throw new NullReferenceException("_itemImage");
			}
			_itemImage.sprite = sprite;
		}
		/// <summary>
		/// The handler is copied so that an unsubscribe between the check and the call cannot null
		/// it; _itemID is null until SetItemID runs.
		/// </summary>
		private void BuyItem()
		{
			var handler = OnBuyItem;
			if (handler != null)
			{
				handler(_itemID);
			}
		}
		private void SetInteractiveState(bool state)
		{
			if (_interactive != null)
			{
				_interactive.SetInteractive(state);
			}
		}
		/// <summary>
		/// Sets Button.enabled, which stops clicks without hiding the GameObject.
		/// </summary>
		private void SetButtonVisability(bool state)
		{
			if (_buyButton == null)
			{
				throw new NullReferenceException("buy button");
			}
			_buyButton.enabled = state;
		}
		private void SetImageVisablity(Image image, bool state)
		{
			if (image == null)
			{
				throw new NullReferenceException("image");
			}
			image.enabled = state;
		}
		private void SetTextVisablity(Text text, bool state)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			text.enabled = state;
		}
		/// <summary>
		/// Does nothing unless _useImageName is set.
		/// </summary>
		private void SetItemNameLabel(string name)
		{
			if (_useImageName)
			{
				if (_itemNameText == null)
				{
					throw new NullReferenceException("image name text");
				}
				_itemNameText.text = _itemName;
			}
		}
	}
}
