/*
 * Drives a category button that reports its category name through OnButtonClicked when clicked. It
 * looks up its Button and child Text on each enable and removes the click listener on disable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

namespace WelbeVel.Modules.Database.Config
{
	public class ItemCategory : MonoBehaviour, IItemCategory
	{
		private string _categoryName;
		private Button _button;
		private Text _buttonText;
		
		public event Action<string> OnButtonClicked;

		/// <summary>
		/// Uses the Text found in OnEnable, so calling this before the object is first enabled
		/// throws NullReferenceException.
		/// </summary>
		public void SetCategoryName(string categoryName)
		{
			_categoryName = categoryName;
			SetButtonText(_categoryName);
			base.gameObject.name = "Button - MiniGame " + categoryName;
		}
		private void OnEnable()
		{
			_button = GetComponent<Button>();
			_buttonText = GetComponentInChildren<Text>();
			_button.onClick.AddListener(OnClick);
		}
		private void OnDisable()
		{
			_button.onClick.RemoveListener(OnClick);
		}
		private void SetButtonText(string text)
		{
			_buttonText.text = text;
		}
		private void OnClick()
		{
			ButtonClicked(_categoryName);
		}
		private void ButtonClicked(string name)
		{
			var handler = OnButtonClicked;
			if (handler != null)
			{
				handler(name);
			}
		}
	}
}
