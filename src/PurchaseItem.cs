/*
 * Fills name and price labels from a BuyItemBase on the same GameObject and opens a buy
 * notification for that item.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using WelbeVel.HorseBraiding.SaveLoad;

public class PurchaseItem : MonoBehaviour {
	[SerializeField] private Text _name;
	[SerializeField] private Text _price;
	[SerializeField] private BuyNotification _buyNotification;

	private BuyItemBase m_item;
	void Start () 
	{
		m_item = GetComponent<BuyItemBase>();
		// An empty name leaves the label's existing text unchanged.
		if( _name != null && m_item.Name.Length > 0)
		_name.text = m_item.Name;

		if( _price != null)
		_price.text = m_item.Price.ToString();
	}

	/// <summary>
	/// Relies on Start having already set m_item.
	/// </summary>
	public void BuyItem()
	{
		_buyNotification.gameObject.SetActive(true);
		_buyNotification.SetNotification(m_item);
	}
}
