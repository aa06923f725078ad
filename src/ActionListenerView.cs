/*
 * Forwards every progress from an EventAction to onAct and, once ProgressValue equals 1, calls
 * onCompleted and marks the action completed.
 */
using System;
using WelbeVel.Modules.Objectives.Config;
using WelbeVel.Modules.Objectives.Views;


public class ActionListenerView : BaseActionView {
    /// VAR
    public EventAction _action;

    internal void Progress(Progress progress) {
        onAct(progress);
        if (progress.ProgressValue == 1) {
            onCompleted();
            _isCompleted = true;
        }
    }
	
}
