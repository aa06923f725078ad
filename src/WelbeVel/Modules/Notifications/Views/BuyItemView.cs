/*
 * Buy dialog that reports true through OnItemBought on yes, and false on no or close, hiding
 * itself in each case.
 */
using UnityEngine;
using System;

namespace WelbeVel.Modules.Notifications.Views {
	public class BuyItemView : BaseNotificationView {

		public event Action<bool> OnItemBought;

		/// <summary>
		/// Yes hides the dialog first and then reports true.
		/// </summary>
		protected override void onYes () {

			ReportItemBought (true);
		}

		protected override void onNo () {
			// No goes through onClose, so it hides and reports false just as close does.
			onClose ();
		}

		protected override void onClose () {
			base.onClose ();
			ReportItemBought (false);
		}

		private void ReportItemBought (bool isBought) {

			if (OnItemBought != null) {
				OnItemBought (isBought);
			}
		}
	}
}
