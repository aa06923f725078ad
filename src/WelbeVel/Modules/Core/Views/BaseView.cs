using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Core.Views
{
	/// <summary>
	/// View with Init and CleanUp steps, which BaseMediator runs on register and remove.
	/// </summary>
	public class BaseView : View
	{
		internal virtual void Init()
		{
		}

		internal virtual void CleanUp()
		{
		}
	}
}
