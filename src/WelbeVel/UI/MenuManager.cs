/*
 * Manages menus as a stack in menusHistory, with the newest menu at index 0. SetMenuState changes
 * a menu's state: it toggles the menu's rect, raises the matching MenuInfo event, and calls the
 * matching interface method on the rect's components by reflection. Opening a menu sets
 * Time.timeScale to that menu's TimeScale. resetTimeScale holds the scale from when the stack was
 * empty, and it is put back when the stack empties or the manager is destroyed. Awake hides every
 * menu and indexes message windows by type, and Start then opens StartupMenu. OnMenuChanged
 * receives the new top menu, or null when none is left.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

namespace WelbeVel.UI
{
	public class MenuManager : MonoBehaviour
	{
		/// <summary>
		/// Lookups by Id use Array.Find or FindIndex and take the first match, so a duplicate Id is
		/// never reached by name.
		/// </summary>
		public MenuInfo[] Menus;

		public Action<MenuInfo> OnMenuChanged;

		[MenuName]
		public string StartupMenu;
        [MenuName]
        public string OutOfFocusMenu;
        public bool IgnoreStartupMenu;
		protected List<MenuInfo> menusHistory = new List<MenuInfo>();
		protected Dictionary<MessageType, MessageWindowsInfo> messagesWindows = new Dictionary<MessageType, MessageWindowsInfo>();
		protected float resetTimeScale;
        protected bool started;
        [NonSerialized]
		protected static MenuManager instance;

		public static MenuManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<MenuManager>();
				}

				return instance;
			}
		}

		public MenuInfo currentMenu
		{
			get
			{
				if (menusHistory.Count == 0)
				{
					return null;
				}

				return menusHistory[0];
			}
		}

		protected virtual void Awake()
		{
			if (instance == null)
			{
				// The first manager to wake keeps the slot, and later ones do not replace it.
				instance = this;
			}

			for (int i = 0; i < Menus.Length; i++)
			{
				MenuInfo menu = Menus[i];
				MessageMenu mm = menu.MenuRect != null ? menu.MenuRect.GetComponent<MessageMenu>() : null;

				if (mm != null)
				{
					// Only the first MessageMenu of each MessageType is registered; MessageBox
					// never shows later windows of the same type.
					if (!messagesWindows.ContainsKey(mm.MessageType))
					{
						MessageWindowsInfo mwi = new MessageWindowsInfo();
						mwi.index = i;
						mwi.messageMenu = mm;
						messagesWindows.Add(mm.MessageType, mwi);
					}
				}

				if (menu.MenuRect != null)
				{
					menu.MenuRect.gameObject.SetActive(false);
				}
			}
		}

		protected virtual void Start()
		{
            started = true;
            resetTimeScale = Time.timeScale;
            // If StartupMenu is empty, the string overload returns null and no menu opens.
            OpenMenu(StartupMenu, false, true);
        }

        /// <summary>
        /// This runs on both focus gain and focus loss, and the same steps run either way. It is
        /// skipped while the top menu is StartupMenu, unless IgnoreStartupMenu is set.
        /// </summary>
        protected virtual void OnApplicationFocus(bool focusStatus)
        {
            if(!started)
            {
                return;
            }

            if (currentMenu != null)
            {
                if (!IgnoreStartupMenu)
                {
                    if(StartupMenu != string.Empty)
                    {
                        if(currentMenu.Id == StartupMenu)
                        {
                            return;
                        }
                    }
                }
            }
            int outOfFocusIndex = Array.FindIndex(Menus, m => m.Id == OutOfFocusMenu);
            if (outOfFocusIndex < 0)
            {
                return;
            }
            OpenMenu(outOfFocusIndex,false, true);
            // This is set again here because OpenMenu returns early without touching the time
            // scale when this menu is already on top.
            Time.timeScale = Menus[outOfFocusIndex].TimeScale;
        }

		public virtual MenuInfo GetMenuInfo(string id)
		{
			if (Menus == null)
			{
				return null;
			}
			return Array.Find(Menus, m => m.Id == id);
		}

		public virtual void CloseAllMenus()
		{
			// The time scale is restored before the null check, so time resumes even when there
			// are no menus.
			Time.timeScale = resetTimeScale;
			if (Menus == null)
			{
				return;
			}
			foreach (MenuInfo menu in Menus)
			{
				if (menu.MenuRect != null)
				{
					SetMenuState(menu, MenuState.Close);
				}
			}
			menusHistory.Clear();
            MenuChanged(null);
		}

        public virtual MenuInfo OpenMenu(string id,bool closeParent = false, bool saveInHistory = true)
		{
			// An empty id returns null. An unknown id becomes -1, which the index overload
			// rejects.
			if (id == string.Empty)
			{
				return null;
			}
			int i = Array.FindIndex(Menus, m => m.Id == id);
			return OpenMenu(i, closeParent, saveInHistory);
		}

		public virtual MenuInfo OpenMenu(int index, bool closeParent = false, bool saveInHistory = true)
		{
			if (index < 0 || index >= Menus.Length)
			{
				return null;
			}

			// Reopening the top menu is a no-op: no events fire and the time scale is left alone.
			if (currentMenu == Menus[index])
			{
				return currentMenu;
			}

			if (menusHistory.Count == 0)
			{
				// The baseline is only captured when opening onto an empty stack. For example,
				// with time at 1, opening a pause menu (0) and then an options menu (0) keeps
				// resetTimeScale at 1.
				resetTimeScale = Time.timeScale;
			}

		

			// The parent is only disabled and stays in history, so closing this menu later reopens
			// it.
			if (closeParent)
			{
                if (menusHistory.Count != 0)
                {
				    MenuInfo parentMenu = menusHistory[0];
				
					SetMenuState(parentMenu, MenuState.Disable);
				}
			}

			MenuInfo menu = Menus[index];
			SetMenuState(menu, MenuState.Open);
			MenuChanged(menu);
			Time.timeScale = menu.TimeScale;
            // If this is not saved, the menu is shown but currentMenu still reports the previous
            // top, and CloseCurrentMenu will not close it.
            if (saveInHistory)
            {
                AddMenuToHistory(menu);
            }
			return menu;
		}

		public virtual void CloseMenu(string id)
		{
			if (id == string.Empty)
			{
				return;
			}

			CloseMenu(Array.FindIndex(Menus, m => m.Id == id));
		}

		/// <summary>
		/// This removes the menu wherever it sits in the stack, then reopens the top. For example,
		/// closing A from [B, A] raises B's open event again and reports B.
		/// </summary>
		public virtual void CloseMenu(int index)
		{
			if (index < 0 || index >= Menus.Length)
			{
				return;
			}

			MenuInfo menu = Menus[index];
			menu.MenuRect.gameObject.SetActive(false);
			SetMenuState(menu, MenuState.Close);
			RemoveMenuFromHistory(menu);
			if (menusHistory.Count != 0)
			{
				// The revealed top menu's TimeScale takes over, and the baseline is only used once
				// the stack is empty.
				Time.timeScale = menusHistory[0].TimeScale;
				SetMenuState(menusHistory[0], MenuState.Open);
				MenuChanged(menusHistory[0]);
				return;
			}
			Time.timeScale = resetTimeScale;
			MenuChanged(null);
		}

        /// <summary>
        /// This pops the top menu and reopens the next one. On an empty stack it still restores the
        /// baseline and reports null.
        /// </summary>
        public virtual void CloseCurrentMenu()
		{
			if (menusHistory.Count != 0)
			{
				MenuInfo menu = menusHistory[0];
				menu.MenuRect.gameObject.SetActive(false);
				SetMenuState(menu, MenuState.Close);
				RemoveMenuFromHistory(menu);

                if (menusHistory.Count != 0)
				{
					menu = menusHistory[0];
					Time.timeScale = menu.TimeScale;
					SetMenuState(menu, MenuState.Open);
					menu.MenuRect.gameObject.SetActive(true);
					MenuChanged(menu);
				}
            }

			if (menusHistory.Count == 0)
			{
				Time.timeScale = resetTimeScale;
				MenuChanged(null);
			}
			
		}

		public MessageMenu MessageBox(string message, MessageType messageType = MessageType.Standard, Action onConformClick = null, Action onCancelClick = null)
		{
			return MessageBox(message, string.Empty, messageType, onConformClick, onCancelClick);
		}

		/// <summary>
		/// Returns null if no window of that type was registered. The window opens with OpenMenu's
		/// defaults, so it stacks on top of the parent, stays in history, and gets its text after
		/// opening.
		/// </summary>
		public virtual MessageMenu MessageBox(string message, string titel = "", MessageType messageType = MessageType.Standard, Action onConformClick = null, Action onCancelClick = null)
		{
			if (!messagesWindows.ContainsKey(messageType))
			{
				return null;
			}

			MessageWindowsInfo mwi = messagesWindows[messageType];
			OpenMenu(mwi.index);
			mwi.messageMenu.Message = message;
			mwi.messageMenu.Titel = titel;

			// Callbacks wait until a button on MessageMenu runs its own and clears both.
			if (onConformClick != null)
			{
				mwi.messageMenu.onConformClick.AddListener(() => { onConformClick(); });
			}

			if (onCancelClick != null)
			{
				mwi.messageMenu.onCancelClick.AddListener(() => { onCancelClick(); });
			}

			return mwi.messageMenu;
		}

		/// <summary>
		/// Moves the menu to the front and keeps one entry per menu. Index 0 leaves the list as it
		/// is, -1 inserts the menu, and any other index removes it and reinserts it. For example,
		/// adding C to [A, B, C] gives [C, A, B].
		/// </summary>
		private void AddMenuToHistory(MenuInfo menu)
		{
			int index = menusHistory.IndexOf(menu);

			if (index != 0)
			{
				if (index != -1)
				{
					menusHistory.RemoveAt(index);
				}
			}

			if (index != 0)
			{
				menusHistory.Insert(0, menu);
			}
		}

		private void RemoveMenuFromHistory(MenuInfo menu)
		{
			if (menusHistory.Count == 0)
			{
				return;
			}
			menusHistory.Remove(menu);
		}

		/// <summary>
		/// On close or disable the event fires before the rect is hidden, and on open the rect is
		/// shown first, so listeners always see the rect active. Each case dereferences MenuRect,
		/// so the rect must be set.
		/// </summary>
		protected virtual void SetMenuState(MenuInfo menu, MenuState menuState)
		{
			if (menu != null)
			{
				menu.MenuState = menuState;

				switch (menuState)
				{
					case MenuState.Close:
						InvokeMenuState(menu.MenuClosed);
						menu.MenuRect.gameObject.SetActive(false);
						FunctionCall<IMenuClose>(menu.MenuRect, "MenuClose");
						break;

					case MenuState.Disable:
						InvokeMenuState(menu.MenuDisable);
						menu.MenuRect.gameObject.SetActive(false);
						FunctionCall<IMenuDisable>(menu.MenuRect, "MenuDisable");
						break;

					case MenuState.Open:
						menu.MenuRect.gameObject.SetActive(true);
						InvokeMenuState(menu.MenuOpen);
						FunctionCall<IMenuOpen>(menu.MenuRect, "MenuOpen");
						break;
				}
			}
		}

		protected void InvokeMenuState(UnityEvent unityEvent)
		{
			if (unityEvent != null)
			{
				unityEvent.Invoke();
			}
		}

		protected void MenuChanged(MenuInfo menu)
		{
			if (OnMenuChanged != null)
			{
				OnMenuChanged(menu);
			}
		}

		/// <summary>
		/// Looks up methodName on the interface T by reflection and invokes it on every component
		/// on the rect's own GameObject, not its children, that implements T. methodName must name
		/// a public method of T.
		/// </summary>
		protected void FunctionCall<T>(RectTransform menu, string methodName, object[] paratmeters = null) where T : class
		{
			T[] components = menu.GetComponents<T>();
			if (components == null)
			{
				return;
			}
			MethodInfo method = typeof(T).GetMethod(methodName);
			foreach (T component in components)
			{
				if (components != null)
				{
					method.Invoke(component, paratmeters);
				}
			}
		}

		/// <summary>
		/// Stores the window's index into Menus so MessageBox can open it with the index overload.
		/// </summary>
		protected class MessageWindowsInfo
		{
			public int index;
			public MessageMenu messageMenu;
		}

		protected virtual void OnDestroy()
		{
			// Restoring the baseline keeps a destroyed manager from leaving the game at a menu's
			// time scale.
			Time.timeScale = resetTimeScale;
		}
	}
}
