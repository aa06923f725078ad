using UnityEngine;

namespace WelbeVel.Data.Entities
{
    /// <summary>
    /// The entities factory.
    /// </summary>
    public class EntitiesFactory : IFactory,
        IMiniGameFactory,
        IMiniGameOptionFactory,
        IItemFactory,
        IColorCodeFactory
    {
        /// <summary>
        /// The default mini game.
        /// </summary>
        const string DEFAULT_MINIGAME = "DEFAULT_MINIGAME";

        /// <summary>
        /// The default mini game option.
        /// </summary>
        const string DEFAULT_MINIGAMEOPTION = "DEFAULT_OPTION";

        /// <summary>
        /// The default item.
        /// </summary>
        const string DEFAULT_ITEM = "DEFAULT_ITEM_NAME";

        /// <summary>
        /// The default color code.
        /// </summary>
        const string DEFAULT_COLORCODE = "DEFAULT_COLOR_CODE";

        const string DEFAULT_ITEM_ATLAST_NAME = "DEFAULT_ITEM_ATLAST_NAME";
        const string DEFUALT_ITEM_SPRITE_NAME = "DEFUALT_ITEM_SPRITE_NAME";
        const string DEFUALT_ITEM_IMAGE_ID = "DEFUALT_ITEM_IMAGE_ID";

        /// <summary>
        /// Initializes a new instance of the <see cref="T:WelbeVel.Data.Entities.EntitiesFactory"/> class.
        /// </summary>
        public EntitiesFactory()
        {
        }
        /// <summary>
        /// Gets the mini game option.
        /// </summary>
        /// <returns>The mini game option.</returns>
        public MiniGameOption GetMiniGameOption()
        {
            // Each call builds new objects, so callers can change the default without affecting
            // others.
            MiniGameOption returnMiniGameOption = ReturnNewOption();

            Item item = ReturnNewItem();

            returnMiniGameOption.Items = new Item[1];
            returnMiniGameOption.Items[0] = item;

            return returnMiniGameOption;
        }

        /// <summary>
        /// Gets the mini game.
        /// </summary>
        /// <returns>The mini game.</returns>
        public MiniGame GetMiniGame()
        {
            // The default mini game holds exactly one option, which holds exactly one default
            // item.
            MiniGame returnMiniGame = ReturnNewMiniGame();
            MiniGameOption opt = ReturnNewOption();
            Item item = ReturnNewItem();

            opt.Items = new Item[1];
            opt.Items[0] = item;

            returnMiniGame.MiniGameOptions = new MiniGameOption[1];

            returnMiniGame.MiniGameOptions[0] = opt;

            return returnMiniGame;
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <returns>The item.</returns>
        public Item GetItem()
        {
            return ReturnNewItem();
        }

        /// <summary>
        /// Gets the color code.
        /// </summary>
        /// <returns>The color code.</returns>
        public ColorCode GetColorCode()
        {
            // Only the id is set; HexValue stays null, and GetColor on it returns a clear colour.
            return new ColorCode()
            {
                ColorID = DEFAULT_COLORCODE
            };
        }

        /// <summary>
        /// Returns a new empty MiniGame with all the required parameters set.
        /// </summary>
        /// <returns>The new mini game.</returns>
        MiniGame ReturnNewMiniGame()
        {
            return new MiniGame()
            {
                ID = DEFAULT_MINIGAME
            };
        }

        /// <summary>
        /// Returns a new empty MiniGameOption with all the required parameters set.
        /// </summary>
        /// <returns>The new option.</returns>
        MiniGameOption ReturnNewOption()
        {
            return new MiniGameOption()
            {
                ID = DEFAULT_MINIGAMEOPTION
            };
        }

        /// <summary>
        /// Returns a new empty Item with all the required parameters set.
        /// </summary>
        /// <returns>The new item.</returns>
        Item ReturnNewItem()
        {
            return new Item()
            {
                UniqueID = DEFAULT_ITEM,
                ImageID = DEFUALT_ITEM_IMAGE_ID,
                SpriteName = DEFUALT_ITEM_SPRITE_NAME,
                AtlasName = DEFAULT_ITEM_ATLAST_NAME
            };
        }
    }
}
