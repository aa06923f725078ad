namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Spa.Views
{
	/// <summary>
	/// State mediator.
	/// </summary>
	public class SpaStateMediator : WelbeVel.Modules.MiniGames.Views.BaseStateMediator
	{
		/// CONST
		
		/// VAR
		
		/// CONSTRUCTOR
		public SpaStateMediator()
		{
		}
		
		/// PROPERTIES
		
		
		/// METHODS	
	}
}
