namespace WelbeVel.Modules.MiniGames.Config
{
	/// <summary>
	/// Mini-game IDs; each name equals its MiniGame.ID, and the order matches MiniGameType.
	/// </summary>
	public enum MiniGameName
	{
		Spa,
		Manicure,
		Pedicure,
		HairSalon,
		Makeup,
		Dressup
	}
}
