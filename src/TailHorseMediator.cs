/*
 * Connects the view's SetAsLastSibling to CreateNewStableSignal while registered and removes the
 * same listener in OnRemove, so a removed view gets no more calls.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

public class TailHorseMediator : Mediator
{
    [Inject]
    public CreateNewStableSignal _createNewStableSignal { get; set; }
    [Inject]
    public TailHorseView _view { get; set; }

    public override void OnRegister()
    {
        base.OnRegister();
        _createNewStableSignal.AddListener(_view.SetAsLastSibling);
    }

    public override void OnRemove()
    {
        base.OnRemove();
        _createNewStableSignal.RemoveListener(_view.SetAsLastSibling);
    }
}
