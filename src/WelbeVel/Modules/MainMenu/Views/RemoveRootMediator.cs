/*
 * Destroys the RemoveRootView's GameObject when the shared RemoveRootSignal is dispatched:
 * PreRegister finds the view on the same object, and OnRegister starts listening.
 */
using strange.extensions.mediation.impl;
using WelbeVel.Modules.Main.Config;

namespace WelbeVel.Modules.MainMenu.Views
{
    public class RemoveRootMediator : Mediator
    {
        private RemoveRootView _view;

        [Inject]
        public RemoveRootSignal RemoveRootSignal { get; set; }

        public override void PreRegister()
        {
            SetView(GetComponent<RemoveRootView>());
        }

        public override void OnRegister()
        {
            RemoveRootSignal.AddListener(onRemove);
        }

        public override void OnRemove()
        {
            // A root destroyed another way lets go of the signal too.
            RemoveRootSignal.RemoveListener(onRemove);
        }

        private void SetView(RemoveRootView view)
        {
            _view = view;
        }

        private void onRemove()
        {
            // Listening stops before the destroy, so later dispatches of the signal no longer call
            // this mediator.
            RemoveRootSignal.RemoveListener(onRemove);
            _view.onRemove();
        }
    }
}
