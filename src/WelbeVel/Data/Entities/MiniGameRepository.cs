/*
 * Gives typed access to mini games by passing each call on to an IContext such as MiniGameContext.
 * Every method checks for a context, and Add and Delete also reject a null entity before the
 * context does the work.
 */
using System;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	public class MiniGameRepository : IRepository<MiniGame, string>, IMiniGameRepository
	{
		IContext _context;

		public MiniGameRepository(IContext context)
		{
			SetContext(context);
		}

		/// <summary>
		/// A null context throws, so a repository built through the constructor always has one; a
		/// later call switches the store.
		/// </summary>
		public void SetContext(IContext context)
		{
			if (context == null)
			{
				throw new NullReferenceException("context");
			}

			_context = context;
		}

		public MiniGame Get(string id)
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			// With MiniGameContext and EntitiesFactory, an unknown id gives a new game with ID
			// "DEFAULT_MINIGAME", holding one default option with one default item.
			return _context.Get(id) as MiniGame;
		}

		public void Add(MiniGame entity)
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

		public void Delete(MiniGame entity)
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

		public MiniGame[] GetAll()
		{
			if (_context == null)
			{
				throw new NullReferenceException("context");
			}

			// The context's array is really a MiniGame array, so this cast succeeds.
			return _context.GetAll() as MiniGame[];
		}
	}
}
