using System;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// The mini game.
	/// </summary>
	[Serializable]
	public class MiniGame
	{
        /// <summary>
        /// Lookups match this id exactly and case-sensitively.
        /// </summary>
        public string ID;

        public MiniGameOption[] MiniGameOptions;
	}
}
