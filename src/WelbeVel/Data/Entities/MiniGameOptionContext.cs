using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// The option context.
	/// </summary>
	public class MiniGameOptionContext : Context
	{
		/// <summary>
		/// In-memory store of mini-game options; a lookup of an unknown id gives a default option
		/// with one item.
		/// </summary>
		readonly List<MiniGameOption> _miniGameOptions;

		readonly IMiniGameOptionFactory _factory;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.MiniGameOptionContext"/> class.
		/// </summary>
		public MiniGameOptionContext(IMiniGameOptionFactory factory)
		{
			_miniGameOptions = new List<MiniGameOption>();
			_factory = factory;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.MiniGameOptionContext"/> class.
		/// </summary>
		/// <param name="miniGameOptions">Mini game options.</param>
		public MiniGameOptionContext(List<MiniGameOption> miniGameOptions, IMiniGameOptionFactory factory)
		{
			// The list is stored as given, without a null check or a copy.
			_miniGameOptions = miniGameOptions;

			_factory = factory;
		}

		/// <summary>
		/// Add the specified objectToAdd.
		/// </summary>
		/// <param name="objectToAdd">Object to add.</param>
		public override void Add(object objectToAdd)
		{
			base.Add(objectToAdd);

			if (_miniGameOptions == null)
			{
				throw new NullReferenceException("miniGameOptions");
			}

			// Objects that are not a MiniGameOption throw after base.Add has already run.
			var miniGameOption = objectToAdd as MiniGameOption;

			if (miniGameOption == null)
			{
				throw new NullReferenceException("miniGameOption");
			}

			_miniGameOptions.Add(miniGameOption);
		}

		/// <summary>
		/// Delete the specified objectToDelete.
		/// </summary>
		/// <param name="objectToDelete">Object to delete.</param>
		public override void Delete(object objectToDelete)
		{
			base.Delete(objectToDelete);

			if (_miniGameOptions == null)
			{
				throw new NullReferenceException("miniGameOptions");
			}

			var miniGameOption = objectToDelete as MiniGameOption;

			if (miniGameOption == null)
			{
				throw new NullReferenceException("miniGameOption");
			}

			// Removal is by reference and does nothing if the option is absent.
			_miniGameOptions.Remove(miniGameOption);
		}

		/// <summary>
		/// Deletes all.
		/// </summary>
		public override void DeleteAll()
		{
			if (_miniGameOptions == null)
			{
				throw new NullReferenceException("miniGameOptions");
			}

			_miniGameOptions.Clear();
		}

		/// <summary>
		/// Get the specified name.
		/// </summary>
		/// <param name="name">Name.</param>
		public override object Get(string name)
		{
			if (_miniGameOptions == null)
			{
				throw new NullReferenceException("miniGameOptions");
			}

			MiniGameOption miniGameOption = null;

			// The last option with a matching id wins; an option with a null ID throws.
			foreach (var mgo in _miniGameOptions)
			{
				if (mgo.ID.Equals(name))
				{
					miniGameOption = mgo;
				}
			}

			if (miniGameOption == null)
			{
				Debug.LogWarning("The MiniGameOption is null, so I return a empty one.");
                // Callers get a fresh default on each miss instead of null.
                miniGameOption = _factory.GetMiniGameOption();
			}

			return miniGameOption;
		}

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <returns>All.</returns>
		public override object[] GetAll()
		{
			if (_miniGameOptions == null)
			{
				throw new NullReferenceException("miniGameOptions");
			}

			return _miniGameOptions.ToArray();
		}
	}
}
