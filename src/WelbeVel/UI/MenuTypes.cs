using UnityEngine;

namespace WelbeVel.UI
{
	/// <summary>
	/// Marks a string field that holds a menu ID.
	/// </summary>
	public class MenuNameAttribute : PropertyAttribute
	{
	}

	public enum MenuState
	{
		Close,
		Disable,
		Open
	}

	/// <summary>
	/// Picks the message window that MenuManager.MessageBox uses.
	/// </summary>
	public enum MessageType
	{
		Standard
	}

	/// <summary>
	/// Called by MenuManager (by reflection) on the components of a menu's root as it opens.
	/// </summary>
	public interface IMenuOpen
	{
		void MenuOpen();
	}

	public interface IMenuClose
	{
		void MenuClose();
	}

	public interface IMenuDisable
	{
		void MenuDisable();
	}
}
