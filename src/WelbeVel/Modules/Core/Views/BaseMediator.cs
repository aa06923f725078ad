using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Core.Views
{
	/// <summary>
	/// Mediator of a BaseView: takes the view on its GameObject, Init on register (Register) and
	/// CleanUp on remove (Remove).
	/// </summary>
	public class BaseMediator : Mediator
	{
		private BaseView _view;

		public override void PreRegister()
		{
			SetView(GetComponent<BaseView>());
		}

		public override void OnRegister()
		{
			Register();
		}

		public override void OnRemove()
		{
			Remove();
		}

		protected virtual void Register()
		{
			_view.Init();
		}

		protected virtual void Remove()
		{
			_view.CleanUp();
		}

		protected virtual void SetView(BaseView view)
		{
			_view = view;
		}
	}
}
