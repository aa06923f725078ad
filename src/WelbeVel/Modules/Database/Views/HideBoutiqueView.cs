using System;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Button that closes the shop; forwards clicks as OnClick and removes the listener on cleanup.
	/// </summary>
	public class HideBoutiqueView : BaseView
	{
		public event Action OnClick;

		[SerializeField]
		[Header("Hide Boutique Button")]
		private Button _hideButton;

		internal override void Init()
		{
			base.Init();
			_hideButton.onClick.AddListener(Click);
		}

		internal override void CleanUp()
		{
			base.CleanUp();
			_hideButton.onClick.RemoveListener(Click);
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
