using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// The item context.
	/// </summary>
	public class ItemContext : Context
	{
		/// <summary>
		/// In-memory item store; a lookup of an unknown id gives the factory default item.
		/// </summary>
		readonly List<Item> _items;
		readonly IItemFactory _factory;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.ItemContext"/> class.
		/// </summary>
		public ItemContext(IItemFactory factory)
		{
			_items = new List<Item>();
			_factory = factory;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.ItemContext"/> class.
		/// </summary>
		/// <param name="items">Items.</param>
		public ItemContext(List<Item> items, IItemFactory factory)
		{
			// The list is stored without a null check, so a null list only fails later with
			// NullReferenceException from each method.
			_items = items;
			_factory = factory;
		}

		/// <summary>
		/// Add the specified objectToAdd.
		/// </summary>
		/// <param name="objectToAdd">Object to add.</param>
		public override void Add(object objectToAdd)
		{
			base.Add(objectToAdd);

			if (_items == null)
			{
				throw new NullReferenceException("items");
			}

			// Objects of other types throw.
			var item = objectToAdd as Item;

			if (item == null)
			{
				throw new NullReferenceException("Item");
			}

			_items.Add(item);
		}

		/// <summary>
		/// Delete the specified objectToDelete.
		/// </summary>
		/// <param name="objectToDelete">Object to delete.</param>
		public override void Delete(object objectToDelete)
		{
			base.Delete(objectToDelete);

			if (_items == null)
			{
				throw new NullReferenceException("items");
			}

			var item = objectToDelete as Item;

			if (item == null)
			{
				throw new NullReferenceException("Item");
			}

			// Removal is by reference; an item not in the list is skipped without error.
			_items.Remove(item);
		}

		/// <summary>
		/// Deletes all.
		/// </summary>
		public override void DeleteAll()
		{
			if (_items == null)
			{
				throw new NullReferenceException("items");
			}

			_items.Clear();
		}

		/// <summary>
		/// Get the specified name.
		/// </summary>
		/// <param name="name">Name.</param>
		public override object Get(string name)
		{
			if (_items == null)
			{
				throw new NullReferenceException("items");
			}

			Item item = null;

			// Every item is scanned and the last match is kept; an item with a null UniqueID
			// throws.
			foreach (var i in _items)
			{
				if ( i.UniqueID.Equals(name) )
				{
					item = i;
				}
			}

			if (item == null )
			{
				Debug.LogWarning("The Item is null, so I return a empty one.");
				// A missing id gives a new default item on each call rather than null, so callers
				// cannot tell a miss from a hit by null.
				item = _factory.GetItem();
			}

			return item;
		}

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <returns>All.</returns>
		public override object[] GetAll()
		{
			if (_items == null)
			{
				throw new NullReferenceException("items");
			}

			return _items.ToArray();
		}
	}
}
