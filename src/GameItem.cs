/*
 * Store entry for one unlockable item. It shows the price and hides itself once its UnlockItem
 * reports an unlock. BuyItem opens the BuyNotification, which calls Unlock after payment.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameItem : BuyItemBase
{
    [Header("Game Item")]
    [SerializeField]
    private Text _price;
    [SerializeField]
    private Button _button;
    [SerializeField]
    private UnlockItem _item;

    [SerializeField]
    private BuyNotification _buyNotification;

    /// <summary>
    /// Runs in the editor when values change, so the price text follows Price without entering play
    /// mode.
    /// </summary>
    public void OnValidate()
    {
        if(_price != null)
        {
            _price.text = Price.ToString();
        }
    }

    void OnEnable()
    {
        if(_price != null)
        {
            _price.text = Price.ToString();
        }

        // An item unlocked earlier raises ItemUnlocked here so its other listeners update, and
        // then this entry hides; the code below still runs after Hide.
        if(_item.IsUnlocked())
        {
            if(_item.ItemUnlocked != null)
            {
                _item.ItemUnlocked();
            }

            Hide();
        }
        
        // Only OnDestroy removes the handler, so it is taken off first, and repeated enables keep
        // one.
        _item.ItemUnlocked -= Hide;
        _item.ItemUnlocked += Hide;
    }

    private void OnDestroy()
    {
        _item.ItemUnlocked -= Hide;
    }

    public void BuyItem()
    {
        _buyNotification.gameObject.SetActive(true);
        _buyNotification.SetNotification(this);
    }

    public void Hide()
    {
        _button.interactable = false;
        gameObject.SetActive(false);
    }

    public override void Unlock()
    {
        _item.ItemUnlock();
        Hide();
    }

    [ContextMenu("Initialize")]
    public void Initialize()
    {
        if(_item == null)
        {
            _item = transform.parent.parent.GetComponent<UnlockItem>();
        }

        if(_buyNotification == null)
        {
            _buyNotification = FindObjectOfType<BuyNotification>();
        }
    }
}
