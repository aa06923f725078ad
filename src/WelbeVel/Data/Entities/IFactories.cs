namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// Factories of default entities, handed out by the contexts for unknown IDs.
	/// </summary>
	public interface IFactory
	{
	}

	public interface IMiniGameFactory
	{
		MiniGame GetMiniGame();
	}

	public interface IMiniGameOptionFactory
	{
		MiniGameOption GetMiniGameOption();
	}

	public interface IItemFactory
	{
		Item GetItem();
	}

	public interface IColorCodeFactory
	{
		ColorCode GetColorCode();
	}

	/// <summary>
	/// Gives colour IDs for scene parts; the option type picks the set.
	/// </summary>
	public interface IColorIDFactory
	{
		void SetOptionType(int optionType);
	}

	public interface IHorseColorIDFactory : IColorIDFactory
	{
	}
}
