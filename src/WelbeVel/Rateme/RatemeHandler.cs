using UnityEngine;

namespace WelbeVel.Rateme
{
	/// <summary>
	/// The rate-me prompt. It is disabled while the PlayerPrefs int under DisabledKey is 1.
	/// </summary>
	public class RatemeHandler
	{
		public const string DisabledKey = "RATEME_DISABLED";

		private static readonly RatemeHandler _instance = new RatemeHandler();

		public static RatemeHandler Instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// How often the prompt was shown.
		/// </summary>
		public int ShownCount { get; private set; }

		public bool IsDisabled()
		{
			return PlayerPrefs.GetInt(DisabledKey, 0) == 1;
		}

		public void ShowNow()
		{
			ShownCount++;
			Debug.Log("Rate-me prompt shown");
		}
	}
}
