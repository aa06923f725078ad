/*
 * Base for buyable entries that hold an inspector-set name, price and image; subclasses define
 * Unlock, and ShopItem and PurchaseItem pass instances to a BuyNotification.
 */
using UnityEngine;

public abstract class BuyItemBase : MonoBehaviour 
{
	[SerializeField] [Header("Buy Item Base")] private string m_name;
	[SerializeField] private int m_price;
	[SerializeField] private Sprite m_image;
	
    public string Name
    {
        get
        {
            return m_name;
        }
    }

    public Sprite Image
    {
        get
        {
            return m_image;
        }
    }

    public int Price
    {
        get
        {
            return m_price;
        }
    }

    /// <summary>
    /// Grants the item to the player.
    /// </summary>
    public abstract void Unlock();
}
