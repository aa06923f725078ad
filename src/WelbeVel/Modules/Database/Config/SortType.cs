namespace WelbeVel.Modules.Database.Config
{
	/// <summary>
	/// How a store list is ordered.
	/// </summary>
	public enum SortType
	{
		ByLevel
	}
}
