/*
 * Fetches the mini-game by name, builds an option context from its options, picks the named option
 * and builds an item context from that option's items. It then records a sprite location for each
 * item under the item's image ID. ChangeMiniGame must run before SetUpImages, which reads the item
 * repository that ChangeMiniGame has just switched.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using WelbeVel.Data.Entities;
using WelbeVel.Data.Common;
using WelbeVel.Data.Images;
using WelbeVel.Modules.Database.Config;
using WelbeVel.Modules.MiniGames.Config;

namespace WelbeVel.Modules.Database.Controllers
{
	/// <summary>
	/// Runs on ChangeMiniGameSignal. It swaps the shared option and item repositories over to the
	/// chosen mini-game and option, and adds the items' image IDs to the shared image ID context.
	/// </summary>
	public class ChangeContextCommand : Command
	{
		[Inject]
		public MiniGameName _miniGameName { get; set; }

		[Inject]
		public OptionType _optionName { get; set; }

		[Inject]
		public IMiniGameRepository _miniGameRepository { get; set; }

		[Inject]
		public IMiniGameOptionRepository _miniGameOptionRepository { get; set; }

		[Inject]
		public IItemRepository _itemRepository { get; set; }

		[Inject]
		public IImageIDRepository _imageIDRepository { get; set; }

		[Inject]
		public IMiniGameOptionFactory _miniGameOptionFactory { get; set; }

		[Inject]
		public IItemFactory _itemFactory { get; set; }

		[Inject]
		public ImageIDContext _imageIDContext { get; set; }

		private IContext _miniGameOptionContext;
		private IContext _itemsContext;

		public ChangeContextCommand()
		{
		}
		
		public override void Execute()
		{
			// The string forms of the injected name and option type are used as the repository
			// IDs.
			ChangeMiniGame(_miniGameName.ToString(), _optionName.ToString());
			SetUpImages();
		}
		
		private void ChangeMiniGame(string miniGameID, string optionID)
		{
			// If no mini-game has this ID and Get returns null, the next line throws
			// NullReferenceException.
			MiniGame miniGame = _miniGameRepository.Get(miniGameID);
			List<MiniGameOption> options = ConvertToList(miniGame.MiniGameOptions);
			if (options == null)
			{
				throw new NullReferenceException("options");
			}
			
			_miniGameOptionContext = new MiniGameOptionContext(options, _miniGameOptionFactory);
			_miniGameOptionRepository.SetContext(_miniGameOptionContext);
			
			// The lookup must follow SetContext; otherwise it would search the previously set
			// options.
			MiniGameOption miniGameOption = _miniGameOptionRepository.Get(optionID);
			if (miniGameOption == null)
			{
				throw new NullReferenceException("option");
			}
			
			List<Item> items = ConvertToList(miniGameOption.Items);
			if (items == null)
			{
				throw new NullReferenceException("items");
			}
			
			_itemsContext = new ItemContext(items, _itemFactory);
			_itemRepository.SetContext(_itemsContext);
		}
		/// <summary>
		/// Adds the item image IDs to the shared image ID context, beside the horses' image IDs.
		/// </summary>
		private void SetUpImages()
		{
			// Each run adds to the shared context that SetupHorse filled, so it also holds the
			// horse image IDs.
			Item[] allItems = _itemRepository.GetAll();

			foreach (Item item in allItems)
			{
				SpriteLocation location = new SpriteLocation();
				location.SetAtlasName(item.AtlasName);
				location.SetSpriteName(item.SpriteName);
				_imageIDContext.Add(item.ImageID, location);
			}

			_imageIDRepository.SetContext(_imageIDContext);
		}
		/// <summary>
		/// Copies the array into a new list; a null array throws ArgumentNullException instead of
		/// returning null.
		/// </summary>
		private List<TEntity> ConvertToList<TEntity>(TEntity[] array) where TEntity: class
		{
			List<TEntity> list = new List<TEntity>();
			if (array == null)
			{
				throw new ArgumentNullException("array");
			}
			foreach(TEntity entity in array)
			{
				list.Add(entity);
			}
			return list;
		}
	}
}
