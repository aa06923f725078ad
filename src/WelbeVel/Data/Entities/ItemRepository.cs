using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// The item repository.
	/// </summary>
	public class ItemRepository : IRepository<Item, string>, IItemRepository
	{
		/// <summary>
		/// The context.
		/// </summary>
		private IContext _context;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.ItemRepository"/> class.
		/// </summary>
		/// <param name="context">Context.</param>
		public ItemRepository(IContext context)
		{
			SetContext(context);
		}

		/// <summary>
		/// Sets the context.
		/// </summary>
		/// <param name="context">Context.</param>
		public void SetContext(IContext context)
		{
			if (context == null)
			{
				throw new NullReferenceException("context");
			}

			_context = context;
		}

		/// <summary>
		/// Get the specified id.
		/// </summary>
		/// <param name="id">Identifier.</param>
		public Item Get(string id)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			// A missing id still returns the factory default, never null, because the context
			// supplies it.
			return _context.Get(id) as Item;
		}

		/// <summary>
		/// Add the specified entity.
		/// </summary>
		/// <param name="entity">Entity.</param>
		public void Add(Item entity)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}

			_context.Add(entity);
		}

		/// <summary>
		/// Delete the specified entity.
		/// </summary>
		/// <param name="entity">Entity.</param>
		public void Delete(Item entity)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}

			_context.Delete(entity);
		}

		/// <summary>
		/// Deletes all.
		/// </summary>
		public void DeleteAll()
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			_context.DeleteAll();
		}

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <returns>All.</returns>
		public Item[] GetAll()
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			// The context's array is really an Item array, so this cast succeeds.
			return _context.GetAll() as Item[];
		}
	}
}
