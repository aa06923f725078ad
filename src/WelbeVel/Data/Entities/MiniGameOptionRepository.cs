/*
 * Gives typed access to mini game options by passing each call on to an IContext such as
 * MiniGameOptionContext. Each method first checks that a context is set, and Add and Delete also
 * reject a null entity. The context does the storing, lookup and removal.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	public class MiniGameOptionRepository : IRepository<MiniGameOption, string>, IMiniGameOptionRepository
	{
		IContext _context;

		public MiniGameOptionRepository(IContext context)
		{
			SetContext(context);
		}

		/// <summary>
		/// Rejects null, so after construction the field always holds a context; calling this again
		/// switches the store that later calls use.
		/// </summary>
		public void SetContext(IContext context)
		{
			if (context == null)
			{
				throw new NullReferenceException("context");
			}

			_context = context;
		}

		public MiniGameOption Get(string id)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			// The as cast turns anything that is not a MiniGameOption into null.
			// MiniGameOptionContext returns a factory default for an unknown id.
			return _context.Get(id) as MiniGameOption;
		}

		public void Add(MiniGameOption entity)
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

		public void Delete(MiniGameOption entity)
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

		public void DeleteAll()
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			_context.DeleteAll();
		}

		public MiniGameOption[] GetAll()
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			// The context's array is really a MiniGameOption array, so this cast succeeds.
			return _context.GetAll() as MiniGameOption[];
		}
	}
}
