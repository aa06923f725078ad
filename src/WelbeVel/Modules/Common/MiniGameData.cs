namespace WelbeVel.Modules.Common
{
	/// <summary>
	/// The reward maxima of one mini-game; a result scales them down.
	/// </summary>
	public class MiniGameData
	{
		public MiniGameData(float maximumXP, float maximumGold)
		{
			MaximumXP = maximumXP;
			MaximumGold = maximumGold;
		}

		public float MaximumXP { get; private set; }

		public float MaximumGold { get; private set; }
	}
}
