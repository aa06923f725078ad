/*
 * Holds inspector references to a button and a bought icon for a one-time purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class OneBuyItem : MonoBehaviour 
{
	[SerializeField] private Button _button;
	[SerializeField] private GameObject _boughtIcon;

	public void ItemPurchased()
    {
    }
}
