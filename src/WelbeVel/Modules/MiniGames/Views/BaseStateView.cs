/*
 * Tracks the completion of a set of objectives and raises OnCompleted once all of them are done.
 * Each objective is held as an ObjectiveData value, which is replaced rather than edited when its
 * completed flag changes. ResetState marks every objective incomplete and raises OnReset, but a
 * soft reset is ignored once the state is completed.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MiniGames.Views {
	public class BaseStateView : strange.extensions.mediation.impl.View, IState {

		public event Action<IState> OnCompleted;

		public event Action OnReset;

		private List<ObjectiveData> _objectives;

		protected bool _isCompleted;

		internal bool IsCompleted { get { return _isCompleted; } }

		/// <summary>
		/// Creates the list, so it must run before AddObjective or onCompleted.
		/// </summary>
		internal virtual void Init () {
			_objectives = new List<ObjectiveData> ();
		}

		internal virtual void CleanUp () {

		}

		internal void AddObjective (ObjectiveData objective) {

			// An entry equal to one already held is skipped.
			if (!_objectives.Contains (objective)) {
				_objectives.Add (objective);
			}

		}



		internal ObjectiveData SetObjectiveState(ObjectiveData objective, bool isCompleted) {
			return new ObjectiveData (objective.Objective, objective.ID, isCompleted);
		}

		internal void onCompleted (IObjective objective) {

			bool allCompleted = true;

			for (int i = 0; i < _objectives.Count; i++) {

				ObjectiveData data = _objectives [i];

				if (data.Objective == objective) {
					// A rebuilt copy carries the new flag and is written back into the list
					// further down.
					data = SetObjectiveState (data, true);
				}

				if (!data.IsCompleted) {
					allCompleted = false;
				}

				_objectives [i] = data;
			}

			// An empty list also counts as all completed; a completed state notifies only once.
			if (allCompleted && !_isCompleted) {
				NotifyCompleted ();
			}
		}

		internal virtual void ResetState (bool isHardReset) {

			// A soft reset leaves a completed state untouched; only a hard reset clears it.
			if (!isHardReset && _isCompleted) {
				return;
			}

			_isCompleted = false;

			for (int i = 0; i < _objectives.Count; i++) {
				_objectives [i] = SetObjectiveState (_objectives[i], false);
			}

			if (OnReset != null) {
				OnReset ();
			}
		}

		protected virtual void NotifyCompleted () {

			if (OnCompleted != null) {
				// Sends the IState component found on this GameObject, which may be this view
				// itself.
				OnCompleted (GetComponent<IState>());
			}

			_isCompleted = true;
		}
	}
}
