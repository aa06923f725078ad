/*
 * Base for purchase buttons that show a lock object and set subclass state from whether the linked
 * item is unlocked; Start runs CheckUnlock once.
 */
using UnityEngine;

public abstract class BasePurchase : MonoBehaviour
{
	public GameObject _lock;
	public UnlockItem _item;

	#region Abstracts
	public abstract void UnlockState(bool state);
    
	
    #endregion
	

    void Start () {
		CheckUnlock();
	}
	
	/// <summary>
	/// Can be called again after a purchase to refresh the lock and state.
	/// </summary>
	public void CheckUnlock()
	{
		if(!_item.IsUnlocked())
		{
			UnlockState(false);
			_lock.SetActive(true);
		}
		else
		{
			UnlockState(true);
			_lock.SetActive(false);
		}
	}

	public bool IsOwned()
	{
		return _item.IsUnlocked();
	}
}
