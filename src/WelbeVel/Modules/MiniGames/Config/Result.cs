namespace WelbeVel.Modules.MiniGames.Config
{
	/// <summary>
	/// A mini-game's score as a fraction 0..1, scaled to the maximum passed in.
	/// </summary>
	public class Result
	{
		private float _score;

		public Result(string name, float score)
		{
			Name = name;
			_score = score < 0f ? 0f : score > 1f ? 1f : score;
		}

		/// <summary>
		/// The mini-game's name (a MiniGameName member).
		/// </summary>
		public string Name { get; private set; }

		public float CalculateResult(float max)
		{
			return max * _score;
		}

		public float CalculateStars(float maxStars)
		{
			return maxStars * _score;
		}
	}
}
