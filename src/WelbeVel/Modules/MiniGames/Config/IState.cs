namespace WelbeVel.Modules.MiniGames.Config
{
	/// <summary>
	/// A mini-game state.
	/// </summary>
	public interface IState
	{
	}
}
