using System.Collections.Generic;
using UnityEngine;

using WelbeVel.Modules.Core.Views;
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Turns the shop close button click into HideBoutiqueSignal; unsubscribes in Remove so a destroyed
	/// view is not kept alive.
	/// </summary>
	public class HideBoutiqueMediator : BaseMediator
	{
		[Inject]
		public HideBoutiqueView _view {get;set;}
		[Inject]
		public HideBoutiqueSignal _hideBoutiqueSignal {get; set;}

		protected override void Register()
		{
			_view.OnClick += OnClick;
			base.Register();
		}

		protected override void Remove()
		{
			_view.OnClick -= OnClick;
			base.Remove();
		}		

		private void OnClick()
		{
			_hideBoutiqueSignal.Dispatch();	
		}
	}
}
