namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Marks a typed wrapper over an IContext for one entity type and its key type.
	/// </summary>
	public interface IRepository<TEntity, TKey>
	{
	}
}
