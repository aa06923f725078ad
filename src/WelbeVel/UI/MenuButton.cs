/*
 * Sends a pointer click, or a press of its hotkey, to the MenuManager singleton as one of four
 * menu actions chosen by buttonType.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace WelbeVel.UI
{
	public class MenuButton : MonoBehaviour, IPointerClickHandler
	{
		[MenuName]
		public string MenuId;
		public ButtonType buttonType;
        public KeyCode hotkey;
        /// <summary>
        /// closeParentMenu and saveMenuToHistory only matter for the OpenMenu action.
        /// </summary>
        public bool closeParentMenu = true;
        public bool saveMenuToHistory = true;
        public enum ButtonType
		{
			OpenMenu,
			CloseMenu,
			CloseAllMenus,
			CloseCurrentMenu,
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			// If there is no manager in the scene, clicks and hotkeys do nothing.
			if (MenuManager.Instance == null)
			{
				return;
			}

			switch (buttonType)
			{
                case ButtonType.OpenMenu:
                    MenuManager.Instance.OpenMenu(MenuId, closeParentMenu, saveMenuToHistory);
					break;

				case ButtonType.CloseMenu:
					MenuManager.Instance.CloseMenu(MenuId);
					break;

				case ButtonType.CloseAllMenus:
					MenuManager.Instance.CloseAllMenus();
					break;

				case ButtonType.CloseCurrentMenu:
					MenuManager.Instance.CloseCurrentMenu();
					break;

				default:
					break;
			}
		}

        public void Update()
        {
            if(Input.GetKeyDown(hotkey))
            {
                // No pointer data is passed, because the switch never reads it. The hotkey works
                // in every frame the component updates, whether or not the pointer is over it.
                OnPointerClick(null);
            }
        }
	}
}
