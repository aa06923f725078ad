/*
 * Connects a BaseStateView on the same GameObject to the objectives found among its children and
 * to the reset signal. PreRegister finds the view and state and creates the objective list, so it
 * must run before OnRegister. OnRegister initialises the view, registers each child objective with
 * the view and subscribes to its OnCompleted. Completions and resets are passed on to the view,
 * and OnRemove undoes the subscriptions and clears the list.
 */
using UnityEngine;
using System.Collections.Generic;

using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.MiniGames.Views {
	public class BaseStateMediator : strange.extensions.mediation.impl.Mediator {

		[Inject]
		public ResetStateSignal ResetStateSignal { get; set; }

		private BaseStateView _view;

		private IState _state;

		private List<IObjective> _objectives;

		public override void PreRegister () {
			SetView(GetComponent<BaseStateView>());
			SetState (GetComponent<IState>());
			_objectives = new List<IObjective> ();
		}

		public override void OnRegister () {

			ResetStateSignal.AddListener (onResetState);

			_view.Init ();

			IObjective[] objectives = GetComponentsInChildren<IObjective>();

			for (int i = 0; i < objectives.Length; i++) {
				// The loop index becomes the objective's ID, so the first child objective gets ID
				// 0.
				onSubscribeObjective (objectives[i], i);
			}
		}

		public override void OnRemove () {

			ResetStateSignal.RemoveListener (onResetState);

			_view.CleanUp ();
			RemoveListeners ();
			_objectives.Clear ();
		}

		private void SetView (BaseStateView view) {
			_view = view;
		}

		private void onSubscribeObjective (IObjective objective, int objectiveId) {
			_view.AddObjective (new ObjectiveData (objective, objectiveId, false));
			_objectives.Add (objective);
			// The objective was just appended, so Count - 1 is its index; for example, the third
			// objective lands at index 2.
			AddListener (_objectives.Count - 1);
		}

		private void AddListener (int index) {

			_objectives [index].OnCompleted += onCompleted;
		}
		private void RemoveListeners () {

			for (int i = 0; i < _objectives.Count; i++) {
				_objectives [i].OnCompleted -= onCompleted;
			}
		}

		private void SetState (IState state) {
			_state = state;
		}

		private void onCompleted (IObjective objective) {
			_view.onCompleted (objective);
		}

		private void onResetState (bool isHardReset) {

			_view.ResetState(isHardReset);

		}
	}
}
