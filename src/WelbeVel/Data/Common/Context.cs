namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Base of the in-memory stores. GetAll returns a typed array (e.g. Item[]), because the
	/// repositories cast it with "as".
	/// </summary>
	public abstract class Context : IContext
	{
		protected Context()
		{
		}

		public virtual void Add(object item)
		{
		}

		/// <summary>
		/// Stores that are not keyed by an outside key ignore the key and add the value.
		/// </summary>
		public virtual void Add(string key, object value)
		{
			Add(value);
		}

		public virtual void Delete(object item)
		{
		}

		public abstract object Get(string name);

		public abstract void DeleteAll();

		public abstract object[] GetAll();
	}
}
