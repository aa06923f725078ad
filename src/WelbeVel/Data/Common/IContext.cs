namespace WelbeVel.Data.Common
{
	/// <summary>
	/// An in-memory store of entities, looked up by name.
	/// </summary>
	public interface IContext
	{
		void Add(object item);
		void Add(string key, object value);
		void Delete(object item);
		object Get(string name);
		void DeleteAll();
		object[] GetAll();
	}
}
