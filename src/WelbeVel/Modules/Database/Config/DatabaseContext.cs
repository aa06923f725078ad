/*
 * Sets up the data layer of a strange signal context. mapBindings first runs Instantiation, which
 * does four things in turn: it loads the DatabaseContainer resource, builds the atlas and image ID
 * repositories, then builds context and repository pairs for mini-games, colour codes, options,
 * items and horse configurations. Only then does it bind those fields, so each binding gets a
 * built object. Most services are bound as cross-context singletons that other contexts can
 * inject. The context also binds the store signals, two commands and the store mediators, and
 * DatabaseRoot creates it in Awake.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using WelbeVel.Data.Common;
using WelbeVel.Data.Images;
using WelbeVel.Data.Entities;
using WelbeVel.Modules.MiniGames.Config;
using WelbeVel.Modules.Common.Config;
using WelbeVel.Modules.Database.Views;
using WelbeVel.Modules.Database.Controllers;
using WelbeVel.Modules.IAP.Views;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Database.Config
{
	public class DatabaseContext : SignalContext
	{
		/// <summary>
		/// The IContext fields hold the entity collections that each repository reads;
		/// Instantiation fills them, together with the repositories and factories, once per
		/// context.
		/// </summary>
		private IContext _atlasContext;
		private IContext _spriteInfoContext;
		private IContext _imageIDContext;
		private IContext _miniGameContext;
		private IContext _miniGameOptionContext;
		private IContext _itemContext;
		private IContext _colorCodeContext;
		private IContext _horseConfigurationContext;
		
		private IImageIDRepository _imageIDRepository;
		private IAtlasInfoRepository _atlasRepository;
		
		/// <summary>
		/// Stays null when the container has no cached database; the setup steps that read it then
		/// throw before any binding is made.
		/// </summary>
		private WelbeVel.Data.Entities.Database _database;
		private DatabaseContainer _databaseContainer;
		
		private IMiniGameRepository _miniGameRepository;
		private IMiniGameOptionRepository _miniGameOptionRepository;
		private IColorCodeRepository _colorCodeRepository;
		private IItemRepository _itemRepository;
		private IHorseColorIDFactory _colorIDFactory;
		private IHorseConfigurationRepository _horseConfigurationRepository;
		
		private ISpriteInfoRepository _spriteInfoRepository;
		/// <summary>
		/// A single EntitiesFactory instance, cast with as to each entity factory interface in the
		/// setup methods; if it lacks one of those interfaces, the matching factory field is left
		/// null.
		/// </summary>
		private IFactory _factory;
		private IColorCodeFactory _colorCodeFactory;
		private IItemFactory _itemFactory;
		private IMiniGameFactory _miniGameFactory;
		private IMiniGameOptionFactory _miniGameOptionFactory;
		private IAtlasInfoFactory _atlasFactory;
		private ISpriteInfoFactory _spriteInfoFactory;
	
		private IRestrictionLevelInfo _restrictionLevelInfo;

		/// <summary>
		/// Both constructors pass straight to SignalContext; DatabaseRoot uses the one without
		/// startup flags.
		/// </summary>
		public DatabaseContext(MonoBehaviour view) : base(view)
		{
      
		}
		public DatabaseContext(MonoBehaviour view, ContextStartupFlags flags) : base(view, flags) 
		{
      
		}

		protected override void mapBindings()
		{
			// Must run first: each Bind below takes the field's current value, so a field filled
			// later would be bound as null.
			Instantiation();
			
			injectionBinder.Bind<IAtlasInfoRepository>().ToValue(_atlasRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IImageIDRepository>().ToValue(_imageIDRepository).ToSingleton().CrossContext();
			// Bound by concrete type and not cross-context, so ChangeContextCommand, which runs in
			// this context, adds item image IDs to the same instance that SetupHorse filled.
			injectionBinder.Bind<ImageIDContext>().ToValue(_imageIDContext).ToSingleton();

			injectionBinder.Bind<IMiniGameRepository>().ToValue(_miniGameRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IMiniGameOptionRepository>().ToValue(_miniGameOptionRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IColorCodeRepository>().ToValue(_colorCodeRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IItemRepository>().ToValue(_itemRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<ISpriteInfoRepository>().ToValue(_spriteInfoRepository).ToSingleton().CrossContext();

			injectionBinder.Bind<IColorCodeFactory>().ToValue(_colorCodeFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IItemFactory>().ToValue(_itemFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IMiniGameFactory>().ToValue(_miniGameFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IMiniGameOptionFactory>().ToValue(_miniGameOptionFactory).ToSingleton().CrossContext();

			injectionBinder.Bind<IColorIDFactory>().ToValue(_colorIDFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<ISpriteInfoFactory>().ToValue(_spriteInfoFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IRestrictionLevelInfo>().ToValue(_restrictionLevelInfo).ToSingleton().CrossContext();

			injectionBinder.Bind<IHorseConfigurationRepository>().ToValue(_horseConfigurationRepository).ToSingleton().CrossContext();
			// Currency and Experience are created here rather than in Instantiation; as
			// singletons, every injection gets this one instance.
			injectionBinder.Bind<ICurrency>().ToValue(new Currency("Gold", 0, 999999)).ToSingleton().CrossContext();
			injectionBinder.Bind<IExperience>().ToValue(new Experience("XP")).ToSingleton().CrossContext();

			// Signals bound as singletons so that dispatchers and listeners in any context share
			// one instance of each.
			injectionBinder.Bind<ChangeMiniGameSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<CreateNewStableSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<BuyMinigameSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PassMiniGameNameSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PassOptionTypeSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowBoutiqueSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<HideBoutiqueSignal>().ToSingleton().CrossContext();


			// Once drops this binding after the first StartSignal; Pooled reuses
			// ChangeContextCommand instances across ChangeMiniGameSignal dispatches.
			commandBinder.Bind<StartSignal>().To<StartDatabaseCommand>().Once();
			commandBinder.Bind<ChangeMiniGameSignal>().To<ChangeContextCommand>().Pooled();

			mediationBinder.Bind<ChangeOptionView>().To<ChangeOptionMediator>();
			mediationBinder.Bind<ColorCodeView>().To<ColorCodeMediator>();
			mediationBinder.Bind<ItemStoreView>().To<ItemStoreMediator>();
			mediationBinder.Bind<HideBoutiqueView>().To<HideBoutiqueMediator>();
			mediationBinder.Bind<SpriteView>().To<SpriteMediator>();
			mediationBinder.Bind<ShowHideStoreView>().To<ShowHideStoreMediator>();
			mediationBinder.Bind<MiniGamePurchaseView>().To<MiniGamePurchaseMediator>();
		}

		private void Instantiation()
		{
			// The colour ID factory is made before GetDatabase because SetupColorCodes passes it
			// to HorseColorFactory.
			_colorIDFactory = new HorseColorIDFactory();
			_restrictionLevelInfo = new RestrictionLevelInfo();
			_colorIDFactory.SetOptionType(2);
			
			// Order matters: GetDatabase sets _databaseContainer and _database, and the image
			// repositories must exist before SetupRepositories, whose SetupHorse fills
			// _imageIDContext and hands the atlas and sprite info repositories on.
			GetDatabase();
			SetupImageRepositories();
			SetupRepositories();
		}
        private void GetDatabase()
		{
			// Resources.Load returns null when no asset of that name is found, which the check
			// below turns into an exception.
			_databaseContainer = (DatabaseContainer)Resources.Load("DatabaseContainer");
			
			if (_databaseContainer == null)
			{
				throw new NullReferenceException("database container");
			}
			
			// An uncached database only logs here; _database stays null and SetupMiniGames throws
			// later, after the atlas repository is built but before any binding.
			if (!_databaseContainer.IsDatabaseCached())
			{
				Debug.Log("The Database is not cached");
			}
			
			if (_databaseContainer.IsDatabaseCached())
			{
				_database = _databaseContainer.GetCachedDatabase();
			}
		}
		private void SetupRepositories()
		{
			// SetupMiniGames runs first because it checks _database, which SetupColorCodes then
			// reads unchecked; SetupHorse runs last because it fills the image ID context.
			_factory = new EntitiesFactory();
			SetupMiniGames();
			SetupColorCodes();
			SetupMiniGameOptions();
			SetupItems();
			SetupHorse();
		}
		private void SetupHorse()
		{
			if (_database == null)
			{
				throw new NullReferenceException("database");
			}
			
			// ConvertToList throws ArgumentNullException if there is no HorseConfigurations array;
			// an empty array gives zero configurations and adds no image IDs.
			List<HorseConfiguration> horseconfigurations = ConvertToList(_database.HorseConfigurations);
			_horseConfigurationContext = new HorseConfigurationContext(horseconfigurations);
			_horseConfigurationRepository = new HorseConfigurationRepository(_horseConfigurationContext);
			Debug.Log("Instantiate with: " + _horseConfigurationRepository);
			Debug.Log("Configurations: " + horseconfigurations.Count);
			// Without a configuration of ID "0" the context returns an empty one, so this logs an
			// empty colour.
			Debug.Log("Horse Repository ID 0: " + _horseConfigurationRepository.Get("0").BodyColor);

			// HorseFactory gets the repository before the loop below adds the horse image IDs.
			HorseFactory.Instantiation(_horseConfigurationRepository);

			// Each configuration adds five image IDs, for head and body markings, head and body
			// spots and the stall door, all pointing into the same markings atlas.
			foreach(HorseConfiguration configuration in horseconfigurations)
			{
				SpriteLocation markingsHeadLocation = new SpriteLocation();
				markingsHeadLocation.SetAtlasName(configuration.MarkingsAtlas);
				markingsHeadLocation.SetSpriteName(configuration.MarkingsHeadImageID);
				
				_imageIDContext.Add(configuration.MarkingsHeadImageID, markingsHeadLocation);
				
				SpriteLocation markingsBodyLocation = new SpriteLocation();
				markingsBodyLocation.SetAtlasName(configuration.MarkingsAtlas);
				markingsBodyLocation.SetSpriteName(configuration.MarkingsBodyImageID);
				
				_imageIDContext.Add(configuration.MarkingsBodyImageID, markingsBodyLocation);
				
				SpriteLocation spotsHeadLocation = new SpriteLocation();
				spotsHeadLocation.SetAtlasName(configuration.MarkingsAtlas);
				spotsHeadLocation.SetSpriteName(configuration.SpotsHeadImageID);
				
				_imageIDContext.Add(configuration.SpotsHeadImageID, spotsHeadLocation);
				
				SpriteLocation spotsBodyLocation = new SpriteLocation();
				spotsBodyLocation.SetAtlasName(configuration.MarkingsAtlas);
				spotsBodyLocation.SetSpriteName(configuration.SpotsBodyImageID);
				
				_imageIDContext.Add(configuration.SpotsBodyImageID, spotsBodyLocation);
				
				SpriteLocation doorLocation = new SpriteLocation();
				doorLocation.SetAtlasName(configuration.MarkingsAtlas);
				doorLocation.SetSpriteName(configuration.DoorImageID);
				
				_imageIDContext.Add(configuration.DoorImageID, doorLocation);
			}
			
			// Hands the filled image ID context to the repository; ChangeContextCommand later adds
			// item IDs to the same context and does the same.
			_imageIDRepository.SetContext(_imageIDContext);
			
			// Uses the atlas and sprite info repositories built in SetupAtlasRepository, so
			// SetupImageRepositories has to run before SetupRepositories.
			HorseSpriteFactory.Instantiation(_imageIDRepository, _atlasRepository, _spriteInfoRepository, _spriteInfoFactory);
		}
		private void SetupMiniGames()
		{
			if (_database == null)
			{
				throw new NullReferenceException("database");
			}
			_miniGameFactory = _factory as IMiniGameFactory;
			List<MiniGame> miniGames = ConvertToList(_database.MiniGames);
			if (miniGames == null)
			{
				throw new NullReferenceException("miniGames");
			}
			_miniGameContext = new MiniGameContext(miniGames, _miniGameFactory);
			_miniGameRepository = new MiniGameRepository(_miniGameContext);
		}
		private void SetupColorCodes()
		{
			_colorCodeFactory = _factory as IColorCodeFactory;
			List<ColorCode> colorcodes = ConvertToList(_database.ColorCodes);
			if (colorcodes == null)
			{
				throw new NullReferenceException("colorCodes");
			}
			_colorCodeContext = new ColorCodeContext(colorcodes, _colorCodeFactory);
			_colorCodeRepository = new ColorCodeRepository(_colorCodeContext);
			
			// HorseColorFactory gets the colour code repository and the colour ID factory that
			// Instantiation set up.
			HorseColorFactory.Instantiation(_colorCodeRepository, _colorIDFactory);
			Debug.Log("All the colorcodes : " + _colorCodeRepository.GetAll().Length);
		}
		private void SetupMiniGameOptions()
		{
			// The option and item contexts start without entities; ChangeContextCommand swaps in
			// the chosen mini-game's options and items through SetContext.
			_miniGameOptionFactory = _factory as IMiniGameOptionFactory;
			_miniGameOptionContext = new MiniGameOptionContext(_miniGameOptionFactory);
			_miniGameOptionRepository = new MiniGameOptionRepository(_miniGameOptionContext);
		}
		private void SetupItems()
		{
			_itemFactory = _factory as IItemFactory;
			_itemContext = new ItemContext(_itemFactory);
			_itemRepository = new ItemRepository(_itemContext);
		}
		
		private void SetupImageRepositories()
		{
			SetupAtlasRepository();
			SetupImageRepository();
		}
		
		private void SetupAtlasRepository()
		{
			// The sprite info context starts empty; only the atlas context is filled here, with
			// one Add per atlas from the container.
			_spriteInfoFactory = new SpriteInfoFactory();
			_atlasFactory = new AtlasInfoFactory();
			_atlasContext = new AtlasInfoContext(_atlasFactory);
			_spriteInfoContext = new SpriteInfoContext(_spriteInfoFactory);
			
			if (_databaseContainer == null)
			{
				throw new NullReferenceException("database container");
			}
			
			IAtlasInfo[] atlassen = _databaseContainer.GetAtlassen();
			
			foreach(IAtlasInfo atlasinfo in atlassen)
			{
				_atlasContext.Add(atlasinfo);
			}
			_atlasRepository = new AtlasInfoRepository(_atlasContext);
			_spriteInfoRepository = new SpriteInfoRepository(_spriteInfoContext);
		}
		private void SetupImageRepository()
		{
			// Starts empty; SetupHorse adds horse image IDs to it, and ChangeContextCommand adds
			// item image IDs.
			_imageIDContext = new ImageIDContext();
			_imageIDRepository = new ImageIDRepository(_imageIDContext);
		}

		/// <summary>
		/// Copies an entity array into a new list for the context constructors. A null array throws
		/// ArgumentNullException, so this never returns null; an empty array gives an empty list.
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
	/// <summary>
	/// ContextView for the database scene; Awake builds the DatabaseContext with the constructor
	/// that takes no flags.
	/// </summary>
	public class DatabaseRoot : ContextView
	{
		public DatabaseRoot()
		{
		}
		private void Awake()
		{
			this.context = new DatabaseContext(this);
		}	
	}
	public class LoadDatabaseSignal : Signal
	{
	}
	/// <summary>
	/// Parameterless signals, bound as cross-context singletons in mapBindings.
	/// </summary>
	public class ShowBoutiqueSignal : Signal
	{
	}
	public class HideBoutiqueSignal : Signal
	{
	}
}
