using WelbeVel.Modules.Core.Views;

namespace WelbeVel.Modules.Database.Views
{
	/// <summary>
	/// Bound in the contexts only; no behaviour of its own.
	/// </summary>
	public class ColorCodeView : BaseView
	{
	}

	public class ColorCodeMediator : BaseMediator
	{
	}
}
