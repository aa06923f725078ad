using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace WelbeVel.Modules.Common.Views
{
	/// <summary>
	/// View on a Button: Init hooks the button's click to onClick, CleanUp unhooks it.
	/// </summary>
	public class ButtonView : View
	{
		private Button _button;

		internal virtual void Init()
		{
			_button = GetComponent<Button>();
			_button.onClick.AddListener(onClick);
		}

		internal virtual void CleanUp()
		{
			_button.onClick.RemoveListener(onClick);
		}

		protected virtual void onClick()
		{
		}
	}
}
