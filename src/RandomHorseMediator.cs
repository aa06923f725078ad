/*
 * Connects the view's button click to GiveHorse when the mediator registers.
 */
using strange.extensions.mediation.impl;

public class RandomHorseMediator : Mediator
{
    [Inject] public RandomHorseView _view { get; set; }

    public override void OnRegister()
    {
        base.OnRegister();

        _view._button.onClick.AddListener(_view.GiveHorse);
    }
}
