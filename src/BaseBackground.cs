using UnityEngine;
/// <summary>
/// A background class that holds what sprite it should display
/// this is part of a scriptable object used to share variables and shop elements
/// </summary>
public class BaseBackground : MonoBehaviour
{
    [SerializeField]
    private Sprite m_bgSprite;

    #region Modules
    [SerializeField]
    private ActivationAction _action;

    [SerializeField]
    private UnlockItem _item;
    #endregion

    public Sprite BackgroundSprite
    {
        get
        {
            return m_bgSprite;
        }
        set
        {
            m_bgSprite = value;
        }
    }

    public ActivationAction Action
    {
        get
        {
            return _action;
        }
        set
        {
            _action = value;
        }
    }

    public UnlockItem Item
    {
        get
        {
            return _item;
        }
    }

    public bool IsOwned
    {
        get
        {
            // Throws if no unlock item is set.
            return _item.IsUnlocked();
        }
    }

    /// <summary>
    /// Public field, so any code can replace or fire it, not only add handlers.
    /// </summary>
    public System.Action<bool> BackgroundSelected;

    public virtual bool CanDisplay()
    {
        return true;
    }

    /// <summary>
    /// Run from the inspector menu to fill both modules from this object's components.
    /// </summary>
    [ContextMenu("Initialize")]
    /// <summary>
    /// Initiliaze the values of this object
    /// </summary>
    public void Initialize()
    {
        _item = GetComponent<UnlockItem>();
        _action = GetComponent<ActivationAction>();
    }
}
