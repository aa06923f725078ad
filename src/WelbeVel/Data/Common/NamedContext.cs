using System;
using System.Collections.Generic;

namespace WelbeVel.Data.Common
{
	/// <summary>
	/// Entries kept in a list and found by their name. An unknown name gives null; with equal names
	/// the first wins.
	/// </summary>
	public class NamedContext<T> : Context where T : class
	{
		readonly List<T> _items = new List<T>();
		readonly Func<T, string> _nameOf;

		public NamedContext(Func<T, string> nameOf)
		{
			_nameOf = nameOf;
		}

		public override void Add(object item)
		{
			base.Add(item);
			_items.Add((T)item);
		}

		public override void Delete(object item)
		{
			base.Delete(item);
			_items.Remove((T)item);
		}

		public override object Get(string name)
		{
			return _items.Find(item => _nameOf(item) == name);
		}

		public override void DeleteAll()
		{
			_items.Clear();
		}

		public override object[] GetAll()
		{
			return _items.ToArray();
		}
	}
}
