namespace WelbeVel.Modules.PersistantData.Config
{
	/// <summary>
	/// A currency (gold): an amount kept within MinAmount..MaxAmount.
	/// </summary>
	public interface ICurrency
	{
		int Amount { get; }
		int MinAmount { get; }
		int MaxAmount { get; }
		string Name { get; }
		void AddAmount(int amount);
		void SubtractAmount(int amount);
	}
}
