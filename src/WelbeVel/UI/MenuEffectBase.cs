/*
 * Scales its transform to one when the named menu opens and to zero when it closes, each over one
 * second. Awake hooks these effects to the MenuInfo events, and OnDestroy removes them.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace WelbeVel.UI
{
	public class MenuEffectBase : MonoBehaviour
	{
		[MenuName]
		public string Menu;
		protected MenuInfo menuInfo;
		protected Transform myTransform;
        
		protected virtual void Awake()
		{
			// This needs a MenuManager in the scene and a Menus entry whose Id equals Menu,
			// because menuInfo is used straight away.
			menuInfo = MenuManager.Instance.GetMenuInfo(Menu);
			myTransform = transform;
			menuInfo.MenuOpen.AddListener(MenuOpen);
			menuInfo.MenuClosed.AddListener(MenuClosed);
			menuInfo.MenuDisable.AddListener(MenuDisable);
		}

		protected virtual void OnEnable()
		{
			if (menuInfo == null)
			{
				return;
			}
		}

		protected virtual void OnDisable()
		{
			if (menuInfo == null)
			{
				return;
			}
		}

		/// <summary>
		/// Takes off the listeners that Awake added, as the menu manager outlives this effect.
		/// </summary>
		protected virtual void OnDestroy()
		{
			if (menuInfo == null)
			{
				return;
			}
			menuInfo.MenuOpen.RemoveListener(MenuOpen);
			menuInfo.MenuClosed.RemoveListener(MenuClosed);
			menuInfo.MenuDisable.RemoveListener(MenuDisable);
		}

		protected virtual void MenuOpen()
		{
			// SetUpdate(true) runs the tween on unscaled time, so it still plays when the opened
			// menu's TimeScale pauses the game.
			myTransform.DOScale(Vector3.one, 1f).SetUpdate(true);
		}

		protected virtual void MenuClosed()
		{
			myTransform.DOScale(Vector3.zero, 1f).SetUpdate(true);
		}

		protected virtual void MenuDisable()
		{
			
		}
	}
}
