/*
 * Keeps a StateModel in step with the base state view: off after Init, on once completion has been
 * notified through the base, and off again only on a hard reset.
 */
using UnityEngine;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Common.Views;
using WelbeVel.Modules.MiniGames.Models;

namespace WelbeVel.Modules.MiniGames.Views
{
	/// <summary>
	/// State view.
	/// </summary>
	public class StateView : BaseStateView
	{
		/// CONST
		
		/// VAR
		
		[Header("State Objects")]
		[SerializeField]
		StateModel _stateModel;
		
		/// PROPERTIES
		
		
		/// METHODS	

		internal override void Init()
		{
			base.Init();

			// _stateModel comes from the inspector; if it is unassigned, Init throws here.
			SetObjectState(false);
		}


		void SetObjectState(bool state)
		{
			_stateModel.SwitchState(state);
		}

		protected override void NotifyCompleted()
		{
			base.NotifyCompleted();

			SetObjectState(true);
		}

		internal override void ResetState(bool isHardReset)
		{
			base.ResetState(isHardReset);

			if(isHardReset)
			{
				SetObjectState(false);
			}
		}
	}
}
