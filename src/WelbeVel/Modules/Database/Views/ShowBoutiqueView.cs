/*
 * Raises OnClick whenever the serialized button is pressed; Init adds the button listener and
 * CleanUp removes it, so the event only fires between those two calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	public class ShowBoutiqueView : BaseView
	{
		public event Action OnClick;

		[SerializeField]
		[Header("Show Boutique Button")]
		private Button _showButton;

		internal override void Init()
		{
			base.Init();
			_showButton.onClick.AddListener(Click);
		}

		internal override void CleanUp()
		{
			base.CleanUp();
			_showButton.onClick.RemoveListener(Click);
		}

		void Click()
		{
			Action handler = OnClick;
			if(handler != null)
			{
				OnClick();
			}
		}
	}
}
