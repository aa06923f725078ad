/*
 * A store entry that shows its name and price, opens a buy notification for itself, and forwards
 * Unlock to an UnlockItem that persists the purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;

public class ShopItem : BuyItemBase {
	[Header("Shop Item")]
	[SerializeField] private Text _name;
	[SerializeField] private Text _price;
	[SerializeField] private Button _button;
	[SerializeField] private GameObject _buyIcon;
	[SerializeField] private BuyNotification _buyNotification;
	[SerializeField] private bool _consumable;
	[SerializeField] private UnlockItem _item;

	/// <summary>
	/// Keeps the labels in step with inspector edits in the editor.
	/// </summary>
	private void OnValidate()
    {
        if (_name != null)
            _name.text = Name;

        if (_price != null)
            _price.text = Price.ToString();

    }

    void Start ()
    {
	
		if(!_consumable)
			InvokeRepeating("CheckUnlock", 0, 2);

		if( _name != null && Name.Length > 0)
			_name.text = Name;

		if( _price != null)
			_price.text = Price.ToString();
	}
	
	/// <summary>
	/// Only ever disables the button; nothing here re-enables it.
	/// </summary>
	public void CheckUnlock()
	{
		if(_item.IsUnlocked())
		{
			_buyIcon.SetActive(true);
			_button.interactable = false;
		}
	}

	public void BuyItem()
	{
		_buyNotification.gameObject.SetActive(true);
		_buyNotification.SetNotification(this);
	}

	public override void Unlock()
	{
		// Consumables stay buyable, and both kinds still persist through ItemUnlock.
		if(!_consumable)
		{
			_buyIcon.SetActive(true);
			_button.interactable = false;
		}
		_item.ItemUnlock();
	}
}
