using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Bound in the contexts only; no behaviour of its own.
	/// </summary>
	public class ChangeOptionView : BaseView
	{
	}

	public class ChangeOptionMediator : BaseMediator
	{
	}
}
