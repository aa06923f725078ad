using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.MiniGames.Models;
using WelbeVel.Modules.MiniGames.Views;

namespace WelbeVel.Modules.MiniGames.Views
{
	/// <summary>
	/// State mediator.
	/// </summary>
	public class StateMediator : BaseStateMediator
	{
		/// CONST
		
		/// VAR
		
		/// CONSTRUCTOR
		public StateMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS	
	}
}
