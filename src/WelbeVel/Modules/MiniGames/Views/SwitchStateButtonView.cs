/*
 * A button view that raises OnClick with the step number set in the inspector when clicked; Init
 * and CleanUp only defer to ButtonView.
 */
using UnityEngine;
using System;
using WelbeVel.Modules.Common.Views;

namespace WelbeVel.Modules.MiniGames.Views {
	public class SwitchStateButtonView : ButtonView {

		public event Action<int> OnClick;

		[SerializeField]
		[Header("Switch State Step")]
		private int _step;

		internal override void Init () {
			base.Init ();
		}

		internal override void CleanUp () {
			base.CleanUp ();
		}

		protected override void onClick () {

			if (OnClick != null) {
				OnClick (_step);
			}
		}


	}
}
