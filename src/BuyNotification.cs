/*
 * A purchase dialog for one BuyItemBase. SetNotification stores the item and fills whichever of
 * the image, name and price fields are assigned. BuyItem needs that stored item, and it pays from
 * the store's currency and unlocks the item.
 */
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Database.Views;

public class BuyNotification : MonoBehaviour
{
    public Image _image;
    public Text _nameText;
    public Text _priceText;

    public ItemStoreView _itemStore;

    public GameObject _thankYouNotification;
    public GameObject _notEnoughMoneyNotification;

    private BuyItemBase m_currentItem;

    public void SetNotification(BuyItemBase item)
    {
        m_currentItem = item;

        if(_image != null)
        {
            _image.sprite = m_currentItem.Image;
        }

        if(_nameText != null)
        {
            _nameText.text = m_currentItem.Name;
        }

        if(_priceText != null)
        {
            _priceText.text = m_currentItem.Price + " Gold";
        }
    }

    public void BuyItem()
    {
        // The check uses >=, so an exact balance buys: 100 gold for a price of 100 leaves 0.
        if(_itemStore._currency.Amount >= m_currentItem.Price)
        {
            _itemStore._currency.SubtractAmount(m_currentItem.Price);
            m_currentItem.Unlock();

            // Both branches close this dialog and open one result panel in its place.
            _thankYouNotification.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            _notEnoughMoneyNotification.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
