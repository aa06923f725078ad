using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Entities
{
	/// <summary>
	/// In-memory mini-game store; a lookup of an unknown id gives a default mini game with one
	/// option and one item.
	/// </summary>
	public class MiniGameContext : Context
	{
		readonly List<MiniGame> _miniGames;

		readonly IMiniGameFactory _factory;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.MiniGameContext"/> class.
		/// </summary>
		public MiniGameContext(IMiniGameFactory factory)
		{
			_miniGames = new List<MiniGame>();
			_factory = factory;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.MiniGameContext"/> class.
		/// </summary>
		/// <param name="miniGames">Mini games.</param>
		public MiniGameContext(List<MiniGame> miniGames, IMiniGameFactory factory)
		{
			// The list is neither checked nor copied; a null list makes each method throw later.
			_miniGames = miniGames;

			_factory = factory;
		}

		/// <summary>
		/// Add the specified objectToAdd.
		/// </summary>
		/// <param name="objectToAdd">Object to add.</param>
		public override void Add(object objectToAdd)
		{
			base.Add(objectToAdd);

			if (_miniGames == null)
			{
				throw new NullReferenceException("miniGames");
			}

			var miniGame = objectToAdd as MiniGame;

			if (miniGame == null)
			{
				throw new NullReferenceException("miniGame");
			}

			_miniGames.Add(miniGame);
		}

		/// <summary>
		/// Delete the specified objectToDelete.
		/// </summary>
		/// <param name="objectToDelete">Object to delete.</param>
		public override void Delete(object objectToDelete)
		{
			base.Delete(objectToDelete);

			if (_miniGames == null)
			{
				throw new NullReferenceException("miniGames");
			}

			var miniGame = objectToDelete as MiniGame;

			if (miniGame == null)
			{
				throw new NullReferenceException("miniGame");
			}

			_miniGames.Remove(miniGame);
		}

		/// <summary>
		/// Deletes all.
		/// </summary>
		public override void DeleteAll()
		{
			if (_miniGames == null)
			{
				throw new NullReferenceException("miniGames");
			}

			_miniGames.Clear();
		}

		/// <summary>
		/// Get the specified name.
		/// </summary>
		/// <param name="name">Name.</param>
		public override object Get(string name)
		{
			if (_miniGames == null)
			{
				throw new NullReferenceException("miniGames");
			}

			MiniGame miniGame = null;

			// The scan does not stop early, so with duplicate ids the last one is returned; a null
			// ID throws.
			foreach ( var game in _miniGames )
			{
				if (game.ID.Equals(name))
				{
					miniGame = game;
				}
			}

			if (miniGame == null)
			{
				Debug.LogWarning("The MiniGame is null, so I return a empty one.");
				// A miss builds a full default tree on each call and logs a warning.
				miniGame = _factory.GetMiniGame();
			}

			return miniGame;
		}

		/// <summary>
		/// Gets all.
		/// </summary>
		/// <returns>All.</returns>
		public override object[] GetAll()
		{
			if (_miniGames == null)
			{
				throw new NullReferenceException("miniGames");
			}

			return _miniGames.ToArray();
		}
	}
}
