namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// The options of a mini-game. A name equals the MiniGameOption.ID it stands for.
	/// </summary>
	public enum OptionType
	{
		Option1,
		Option2,
		Option3,
		Option4
	}
}
